/*
 * Checks a JSON text against a schema generated from type T. It throws one exception that lists
 * every violation, or returns quietly when there are none.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using System;
    using System.Text;
    using NJsonSchema;
    using NJsonSchema.Generation;

    public class PayloadValidation
    {
        public static void ThrowIfNotValid<T>(string payload)
        {
            StringBuilder messages = new StringBuilder();
            // Flattening inheritance puts base-class properties directly into T's schema, so
            // fields declared on a parent type are checked too.
            var settings = new JsonSchemaGeneratorSettings { FlattenInheritanceHierarchy = true };
            var errors = JsonSchema.FromType<T>(settings).Validate(payload);

            foreach (var error in errors)
            {
                messages.AppendLine(error.ToString());
            }

            // All errors are gathered before this check so that one exception reports every one of
            // them; an empty builder means the payload matched.
            if (messages.Length > 0)
            {
                throw new System.Exception(string.Format("Invalid JSON payload: {0} sent by experience. \nErrors: {1}", payload, messages));
            }
        }
    }
}
