// Stand-in for Castle MonoRail, which no registry serves: what the controller calls, and the *.rails handler.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Web;

namespace Castle.MonoRail.Framework
{
    public class LayoutAttribute : Attribute { public string Name; public LayoutAttribute(string name) { Name = name; } }

    public class RescueAttribute : Attribute { public string Name; public RescueAttribute(string name) { Name = name; } }

    public class SmartDispatcherController
    {
        public IDictionary PropertyBag = new Hashtable();
    }

    // Runs /<controller>/<action>.rails and renders its view, or the rescue view if it throws, in the layout.
    public class RailsHandler : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            string[] path = context.Request.FilePath.Split('/', '.');
            var type = GetType().Assembly.GetTypes().First(t => t.Name.Equals(path[1] + "Controller", StringComparison.OrdinalIgnoreCase));
            var controller = (SmartDispatcherController)Activator.CreateInstance(type);
            string view = path[1] + "/" + path[2];
            try
            {
                // Actions are called with no arguments here. MonoRail's SmartDispatcherController
                // binds request parameters to the action's parameters.
                type.GetMethod(path[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).Invoke(controller, null);
            }
            catch (TargetInvocationException e)
            {
                view = "rescues/" + type.GetCustomAttribute<RescueAttribute>().Name;
                context.Items["exception"] = e.InnerException;
            }
            foreach (DictionaryEntry entry in controller.PropertyBag)
                context.Items[entry.Key] = entry.Value;
            context.Items["view"] = "~/Views/" + view + ".aspx";
            context.Server.Execute("~/Views/layouts/" + type.GetCustomAttribute<LayoutAttribute>().Name + ".aspx");
        }
    }
}
