/*
 * Certificate policy for web requests that accepts a certificate only when the reported problem
 * code is zero, whatever the certificate itself holds.
 */
using System.Net; 
using System.Security.Cryptography.X509Certificates;

namespace Ixtedex.Mobile.App.Model.API
{
    /// <summary> 
    /// Certificate policy that accepts only certificates without validation problems
    /// </summary> 
    public class TrustAllCertificatePolicy : ICertificatePolicy 
    {
        public TrustAllCertificatePolicy() 
        { 
        } 

        /// <summary>
        /// Overload taking a Bouncy Castle certificate; it applies the same zero-problem rule and
        /// does not inspect the certificate.
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp, Org.BouncyCastle.X509.X509Certificate cert, WebRequest req, int problem) 
        { 
            return problem == 0;
        }
        
        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem) { return certificateProblem == 0; } 
    } 
}
