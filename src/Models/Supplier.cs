/*
 * Maps rows of the Suppliers table to Supplier objects, binding Id to SupplierID and Name to
 * CompanyName, and offers a typed finder that lists suppliers sorted by name.
 */
using System;
using System.Web;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Expression;

namespace Project1.Models
{
    [Castle.ActiveRecord.ActiveRecord("Suppliers")]
    public class Supplier : Castle.ActiveRecord.ActiveRecordBase
    {
        private
        System.Int32 id;
        private
        System.String name;

        [Castle.ActiveRecord.PrimaryKey(Column = "SupplierID")]
        public System.Int32 Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        [Castle.ActiveRecord.Property(Column = "CompanyName")]
        public System.String Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public
        static Supplier[] FindAll()
        {
            // Order.Asc uses the mapped property Name, not the CompanyName column, and the empty
            // criterion array applies no filter, so every supplier comes back in ascending name
            // order.
            return ((Supplier[])(Castle.ActiveRecord.ActiveRecordBase.FindAll(typeof(Supplier), new NHibernate.Expression.Order[] {
                        NHibernate.Expression.Order.Asc("Name")}, new NHibernate.Expression.ICriterion[] {
                    })));
        }
    }

}
