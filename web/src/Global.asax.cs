using System;
using System.Web;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Svc.Rest;

namespace Web
{
    /// <summary>
    /// The application of Global.asax: starts the framework and hands it the errors that reach
    /// the application.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            new RestServiceHost().OnApplicationStart();
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            ComponentRegistryStorage.Instance.GetService<IRestServiceHost>().OnApplicationError(this);
        }
    }
}
