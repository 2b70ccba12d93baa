/*
 * Supplies the certificate policy for ServicePointManager: a connection proceeds only when the
 * reported certificate problem code is zero, and is refused otherwise.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace TelraLio.CheckTransactions
{
    class AcceptAllCertificatePolicy : ICertificatePolicy
    {
        public AcceptAllCertificatePolicy()
        { }

        public bool CheckValidationResult(ServicePoint sPoint,
           X509Certificate cert, WebRequest wRequest, int certProb)
        {
            // Accept only certificates without problems
            return certProb == 0;
        }
    }
}
