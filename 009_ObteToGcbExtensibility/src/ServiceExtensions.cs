using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // ServicesControl turns the services the user picks into a profile's
    // service items and a profile's items into finaliser parameters, and lays the values the
    // profile holds over the parameters the services declare.
    internal static class ServiceExtensions
    {
        /// <summary>
        /// A service as a profile's item: its name and type, with its declared parameters.
        /// </summary>
        public static ServiceItem AsServiceItem(this ServiceInfo info)
        {
            var item = new ServiceItem { Name = info.Name, Type = info.Type };
            if (info.HasParameters)
                foreach (FinaliserParameter parameter in info.Parameters)
                    item.Parameters.Add(new FinaliserParameterInfo(parameter) { FinaliserName = info.Name, FinaliserType = info.Type });
            return item;
        }

        /// <summary>
        /// A profile's item as finaliser parameters, each naming the item's service and type.
        /// </summary>
        public static FinaliserParameters AsParameters(this ServiceItem item)
            => new FinaliserParameters(item.HasParameters
                ? item.Parameters.Select(p => new FinaliserParameter(p) { FinaliserName = item.Name, FinaliserType = item.Type })
                : Enumerable.Empty<FinaliserParameter>());

        /// <summary>
        /// The parameters of all of a profile's items, in item order.
        /// </summary>
        public static FinaliserParameters AsParameters(this ServiceItems items)
            => new FinaliserParameters(items.SelectMany(item => item.AsParameters()));

        /// <summary>
        /// The parameters the services named in the given parameters declare (type, default,
        /// options), carrying the given parameters' values; parameters of unknown services drop.
        /// </summary>
        public static FinaliserParameters SyncParameters(this ServiceInfos services, FinaliserParameters parameters)
        {
            var declared = new FinaliserParameters(
                services.Where(service => service.HasParameters && parameters.Any(p => p.FinaliserType == service.Type && string.Equals(p.FinaliserName, service.Name, StringComparison.OrdinalIgnoreCase)))
                        .SelectMany(service => service.Parameters.Select(p => new FinaliserParameter(p) { FinaliserName = service.Name, FinaliserType = service.Type })));
            return declared.SyncParameters(parameters);
        }
    }
}
