// Part of the plain stand-in for the TORDALOR backend (not the real service): CPR/PID, CVR and attribute look-ups
// answered from the test persons and subject attributes of its data file.
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Core.Api.Services.AttributeService;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Stubs.Backend
{
    public class PersonServices : CprPidWebservice, PidCprWebservice, CvrInfoWebservice, AttributeServiceWebservice
    {
        private readonly BackendData data;
        private readonly HashSet<string> published = new HashSet<string>();

        public PersonServices(BackendData data)
        {
            this.data = data;
        }

        public CprPidLookupResponse LookupCpr(CprPidLookupRequest request)
        {
            return new CprPidLookupResponse { Pid = KnownByCpr(request.Cpr).Pid };
        }

        public MatchPidCprResponse Match(MatchPidCprRequest request)
        {
            var person = data.PersonByPid(request.Pid);
            return new MatchPidCprResponse { Match = person != null && person == data.PersonByCpr(request.Cpr) };
        }

        public CprLookupResponse Lookup(CprLookupRequest request)
        {
            var person = data.PersonByPid(request.Pid);
            if (person == null)
            {
                throw new RefusedException(404, "Unknown PID " + request.Pid);
            }
            return new CprLookupResponse { Cpr = person.Cpr };
        }

        public CvrInfoResponse CvrInfo(CvrInfoRequest request)
        {
            var person = KnownByCpr(request.Cpr);
            return new CvrInfoResponse { CvrInfo = new CvrInfo { Cvr = person.Cvr, Company = person.Company } };
        }

        public QueryResponse GetAttribute(QueryRequest request)
        {
            var response = new QueryResponse { AttributeId = request.AttributeId, Status = StatusOf(request.SubjectSerialNumber, request.AttributeId) };
            if (response.Status == ServiceStatus.StatusOk)
            {
                response.AttributeValue = Find(request.SubjectSerialNumber, request.AttributeId).Value;
            }
            return response;
        }

        public QueryResponses GetAttributes(QueryRequests requests)
        {
            var responses = requests.Requests.Select(GetAttribute).ToList();
            var failed = responses.FirstOrDefault(response => response.Status != ServiceStatus.StatusOk);
            return new QueryResponses { Status = failed == null ? ServiceStatus.StatusOk : failed.Status, Responses = responses };
        }

        public StatusResponse VerifyAttributeValue(VerifyRequest request)
        {
            var status = StatusOf(request.SubjectSerialNumber, request.AttributeId);
            if (status == ServiceStatus.StatusOk && Find(request.SubjectSerialNumber, request.AttributeId).Value != request.AttributeValue)
            {
                status = ServiceStatus.ValueNotVerified;
            }
            return new StatusResponse { Status = status };
        }

        public StatusResponse PublishAttribute(StatusRequest request)
        {
            if (data.Attributes.All(attribute => attribute.AttributeId != request.AttributeId))
            {
                return new StatusResponse { Status = ServiceStatus.UnknownAttribute };
            }
            published.Add(request.AttributeId + "@" + request.PublishToCvr);
            return new StatusResponse { Status = ServiceStatus.StatusOk };
        }

        public StatusResponse EndPublishAttribute(StatusRequest request)
        {
            var ended = published.Remove(request.AttributeId + "@" + request.PublishToCvr);
            return new StatusResponse { Status = ended ? ServiceStatus.StatusOk : ServiceStatus.StatusError };
        }

        private Person KnownByCpr(string cpr)
        {
            var person = data.PersonByCpr(cpr);
            if (person == null)
            {
                throw new RefusedException(404, "Unknown CPR");
            }
            return person;
        }

        private ServiceStatus StatusOf(string subject, int attributeId)
        {
            var known = data.Persons.Any(person => subject == "PID:" + person.Pid || subject == "CPR:DK-" + person.Cpr);
            if (!known)
            {
                return ServiceStatus.UnknownUser;
            }
            return Find(subject, attributeId) == null ? ServiceStatus.UnknownAttribute : ServiceStatus.StatusOk;
        }

        private SubjectAttribute Find(string subject, int attributeId)
        {
            return data.Attributes.FirstOrDefault(attribute => attribute.Subject == subject && attribute.AttributeId == attributeId);
        }
    }
}
