// Part of the plain stand-in for the TORDALOR backend (not the real service): an attribute value of a subject (PID:... or CPR:DK-...).
namespace TORDALOR.Stubs.Backend
{
    public class SubjectAttribute
    {
        public string Subject { get; set; }
        public int AttributeId { get; set; }
        public string Value { get; set; }
    }
}
