/*
 * Maps rows of the Products table to Product objects through ActiveRecord attributes, with each
 * property bound to a named column and Supplier loaded through a foreign-key column. The static
 * finders wrap the untyped ActiveRecordBase queries and cast their results to Product types, so
 * callers such as the controller get typed results.
 */
using System;
using System.Web;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Expression;

namespace Project1.Models
{
    [Castle.ActiveRecord.ActiveRecord("Products")]
    public class Product : Castle.ActiveRecord.ActiveRecordBase
    {
        private
        System.Int32 id;
        private
        System.String name;
        private
        System.Decimal price;
        private
        Supplier supplier;

        [Castle.ActiveRecord.PrimaryKey(Column = "ProductID")]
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

        [Castle.ActiveRecord.Property(Column = "ProductName")]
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

        [Castle.ActiveRecord.Property(Column = "UnitPrice")]
        public System.Decimal Price
        {
            get
            {
                return this.price;
            }

            set
            {
                this.price = value;
            }
        }

        /// <summary>
        /// SupplierId names the foreign-key column in Products that links each product to one
        /// Supplier row.
        /// </summary>
        [Castle.ActiveRecord.BelongsTo("SupplierId")]
        public Supplier Supplier
        {
            get
            {
                return this.supplier;
            }

            set
            {
                this.supplier = value;
            }
        }

        /// <summary>
        /// Returns every row with no filter or ordering; the base call returns an untyped array,
        /// which is cast to Product[].
        /// </summary>
        public
        static Product[] FindAll()
        {
            return ((Product[])(Castle.ActiveRecord.ActiveRecordBase.FindAll(typeof(Product))));
        }

        public
        static Product FindById(System.Int32 id)
        {
            // Looks up by the ProductID key; the base call is used without its throw-on-missing
            // flag, so an absent id throws.
            return ((Product)(Castle.ActiveRecord.ActiveRecordBase.FindByPrimaryKey(typeof(Product), id)));
        }
    }

}
