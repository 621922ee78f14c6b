/*
 * Plain data shapes: a ComponentsModel holds an array of Properties, and each one pairs a string
 * PropertyID with a boolean PropertyValue.
 */
using Fendavo.Mobile.Helper;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Views.Accounts
{
    public class ComponentsModel
    {
        public Properties[] Properties { get; set; }
    }

    public class Properties
    {
        public string PropertyID { get; set; }

        public bool PropertyValue { get; set; }
    }
}
