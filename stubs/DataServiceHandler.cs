// Stand-in for the HTTP endpoint of WCF RIA Services: GET DataService.axd/<service>/<query> lists, POST DataService.axd/<service>/Submit saves a change set.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Ria;
using System.Web.Script.Serialization;

namespace System.Web.DomainServices
{
    public class DataServiceHandler : IHttpHandler
    {
        private static readonly string[] Operations = { "Insert", "Update", "Delete" };
        private static readonly HashSet<Type> Described = new HashSet<Type>();
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string[] path = context.Request.PathInfo.Trim('/').Split('/');
            Type type = path.Length == 2 ? BuildManager.GetType(path[0], false) : null;
            if (type == null || !typeof(DomainService).IsAssignableFrom(type) || !type.IsDefined(typeof(EnableClientAccessAttribute), true))
            {
                context.Response.StatusCode = 404;
                return;
            }
            using (var service = (DomainService)Activator.CreateInstance(type))
            {
                // Only parameterless query methods are found here, while RIA Services also passes
                // query parameters from the request.
                MethodInfo query = type.GetMethod(path[1], Type.EmptyTypes);
                if (context.Request.HttpMethod == "POST" && path[1] == "Submit")
                {
                    this.Submit(service, new StreamReader(context.Request.InputStream).ReadToEnd(), context.Response);
                }
                else if (query != null && typeof(IEnumerable).IsAssignableFrom(query.ReturnType))
                {
                    this.Reply(context.Response, 200, query.Invoke(service, null));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
        }

        private void Submit(DomainService service, string body, HttpResponse response)
        {
            var calls = new List<KeyValuePair<MethodInfo, object[]>>();
            foreach (var entry in this.serializer.Deserialize<List<Dictionary<string, object>>>(body))
            {
                string operation = entry["Operation"] as string;
                // The operation method is the first public method whose name starts with the
                // operation and has a parameter, whatever entity type it takes; RIA Services also
                // picks it by the entity type.
                MethodInfo method = Operations.Contains(operation) ? service.GetType().GetMethods().FirstOrDefault(m => m.Name.StartsWith(operation) && m.GetParameters().Length > 0) : null;
                if (method == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                object[] entities = method.GetParameters().Select(p => this.serializer.ConvertToType(entry[p.Position == 0 ? "Entity" : "OriginalEntity"], p.ParameterType)).ToArray();
                if (operation != "Insert")
                {
                    Array.ForEach(entities, service.GiveEntityKey);
                }
                calls.Add(new KeyValuePair<MethodInfo, object[]>(method, entities));
            }
            string[] errors = calls.SelectMany(c => Validate(c.Value[0])).ToArray();
            if (errors.Length > 0)
            {
                this.Reply(response, 400, errors);
                return;
            }
            calls.ForEach(c => c.Key.Invoke(service, c.Value));
            service.PersistChangeSet();
            this.Reply(response, 200, calls.Select(c => c.Value[0]));
        }

        private static IEnumerable<string> Validate(object entity)
        {
            lock (Described)
            {
                if (Described.Add(entity.GetType()))
                {
                    TypeDescriptor.AddProviderTransparent(new AssociatedMetadataTypeTypeDescriptionProvider(entity.GetType()), entity.GetType());
                }
            }
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(entity, new ValidationContext(entity, null, null), results, true);
            return results.Select(r => r.ErrorMessage);
        }

        private void Reply(HttpResponse response, int status, object value)
        {
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.Write(this.serializer.Serialize(value));
        }
    }
}
