// Stands in for the VelraTro platform: the readings, the pull request and the provider request base.
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Model
{
    public abstract class RequestBase
    {
        public abstract Uri EndPointBaseUri { get; set; }
    }

    /// <summary>
    /// Sends the property's value in the query string under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryAttribute : Attribute
    {
        public QueryAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NotParameterAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PostRequestAttribute : Attribute
    {
        public PostRequestAttribute(string path, string contentType)
        {
            Path = path;
            ContentType = contentType;
        }

        public string Path { get; }

        public string ContentType { get; }
    }

    public class FuelCnsmItem
    {
        public string Channel { get; set; }

        public decimal CurrentTotalOil { get; set; }

        public decimal TotalIdleOil { get; set; }

        /// <summary>
        /// Hours with the ignition on.
        /// </summary>
        public decimal TotalAcc { get; set; }

        public decimal TotalIdle { get; set; }

        public FuelCnsmLastItem Last { get; set; }
    }

    public class FuelCnsmLastItem
    {
        public decimal Temp1 { get; set; }

        public decimal Temp2 { get; set; }

        public decimal Temp3 { get; set; }

        public decimal Temp4 { get; set; }
    }

    public class PullDataRequest
    {
        public Uri EndPoint { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public IEnumerable<string> Channels { get; set; }
    }
}
