/*
 * Fills the view property bag for two MonoRail actions: Index stores the current local time, and
 * List stores every product loaded from the database.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Project1.Controllers
{
    [Castle.MonoRail.Framework.Rescue("generalerror")]
    [Castle.MonoRail.Framework.Layout("default")]
    public class HomeController : Castle.MonoRail.Framework.SmartDispatcherController
    {
        public
        void Index()
        {
            PropertyBag["now"] = DateTime.Now;
        }

        public
        void List()
        {
            PropertyBag["products"] = Project1.Models.Product.FindAll();
}
    }

}
