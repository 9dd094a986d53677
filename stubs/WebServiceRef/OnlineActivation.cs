/*
 * Stand-in for the service reference to the vendor's online licence server, which can't be reached
 * here. It knows no registration: every request is refused with colM = "NOTFOUND" (encrypted as the
 * server's answers are) and nothing else. It never answers GREEN.
 */
using DAL;

namespace MobileExtractorPro.WebServiceRef
{
    /// <summary>
    /// The request and answer message: colA..colM, each encrypted with EncryptNew.
    /// </summary>
    public class ReqResp
    {
        public string colA, colB, colC, colD, colE, colF, colG, colH, colI, colJ, colK, colL, colM;
    }

    public class OnlineActivation
    {
        public ReqResp Registration(ReqResp request)
        {
            return new ReqResp { colM = new DALDataAccess().EncryptNew("NOTFOUND") };
        }
    }
}
