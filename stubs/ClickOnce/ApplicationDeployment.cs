// Stand-in for System.Deployment.Application.ApplicationDeployment: Mono has no ClickOnce, so the
// program is never network deployed here.
namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application was not deployed through ClickOnce."); }
        }

        public Version CurrentVersion
        {
            get { return null; }
        }
    }
}
