// Stand-in for ClickOnce's System.Deployment, which .NET 10 lacks; used by the tests only.
// A program started by the tests was not installed through ClickOnce, so, as ClickOnce does then,
// CurrentDeployment throws.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("The application was not installed through ClickOnce."); }
        }

        public Version CurrentVersion { get; private set; }
    }

    public class InvalidDeploymentException : Exception
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }
    }
}
