/*
 * Serializable UI language choice shared by the NemID, MitID and Nl3 flow configs.
 */
using System;

namespace TORDALOR.Core.Api.Frame
{
    [Serializable]
    public enum Language
    {
        Da,
        En,
        Kl
    }
}
