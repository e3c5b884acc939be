using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using zsubsonic;
using Melsarex.Utils;

namespace zsubsonic
{
	/// <summary>
	/// ICertificatePolicy decides whether a server certificate that fails validation is still
	/// accepted.
	/// </summary>
	public class CustomCertificatePolicy : ICertificatePolicy
	{
		AppDelegate ad = null;
		
		public CustomCertificatePolicy(AppDelegate ad){
			this.ad = ad;
		}
	}
}
