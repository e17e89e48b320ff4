// Stands in for the VelraTro platform: the readings, the pull request and the provider request base.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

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

    public static class HttpClientExtensions
    {
        /// <summary>
        /// Posts the request to its end point and path: the [Query] properties that have a value go in
        /// the query string, the rest as JSON without nulls; the answer's JSON is read into TResponse.
        /// </summary>
        public static async Task<TResponse> SendAsync<TResponse>(this HttpClient client, RequestBase request)
        {
            var post = request.GetType().GetCustomAttribute<PostRequestAttribute>();
            var query = request.GetType().GetProperties()
                .Select(p => (p.GetCustomAttribute<QueryAttribute>()?.Name, Value: p.GetValue(request)))
                .Where(q => q.Name != null && q.Value != null)
                .Select(q => q.Name + "=" + Uri.EscapeDataString(q.Value.ToString()));
            var uri = request.EndPointBaseUri.ToString().TrimEnd('/') + post.Path + "?" + string.Join("&", query);
            var body = JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            using (var response = await client.PostAsync(uri, new StringContent(body, Encoding.UTF8, post.ContentType)))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
