// Stand-in for the phone SDK's XAML build step: for each .xaml with x:Class it writes the partial class, with a
// field for each x:Name element and InitializeComponent, which loads the embedded XAML and fills the fields.
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlGenerator
{
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var pages = context.AdditionalTextsProvider.Where(f => f.Path.EndsWith(".xaml")).Combine(context.CompilationProvider);
            context.RegisterSourceOutput(pages, (output, page) =>
            {
                XElement root = XElement.Parse(page.Left.GetText().ToString());
                string className = (string)root.Attribute(Xaml + "Class");
                if (className == null)
                {
                    return;
                }
                // Only the file name goes into the resource path, where the phone SDK uses the
                // page's path within the project.
                string fileName = Path.GetFileName(page.Left.Path);
                var fields = root.Descendants().Where(e => e.Attribute(Xaml + "Name") != null)
                    .Select(e => (Name: (string)e.Attribute(Xaml + "Name"), Type: TypeName(e.Name, page.Right))).ToList();
                StringBuilder source = new StringBuilder();
                int dot = className.LastIndexOf('.');
                source.AppendLine("namespace " + className.Substring(0, dot) + " {");
                source.AppendLine("partial class " + className.Substring(dot + 1) + " {");
                foreach (var field in fields)
                {
                    source.AppendLine("internal global::" + field.Type + " " + field.Name + ";");
                }
                // The SDK's generated InitializeComponent returns at once when called a second
                // time, but this one loads the XAML again on every call.
                source.AppendLine("public void InitializeComponent() {");
                source.AppendLine("global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/"
                    + page.Right.AssemblyName + ";component/" + fileName + "\", global::System.UriKind.Relative));");
                foreach (var field in fields)
                {
                    source.AppendLine("this." + field.Name + " = (global::" + field.Type + ")this.FindName(\"" + field.Name + "\");");
                }
                source.AppendLine("}}}");
                output.AddSource(fileName + ".g.cs", source.ToString());
            });
        }

        /// <summary>
        /// The default namespace holds System.Windows.Controls and System.Windows; "clr-namespace:N;assembly=A" holds N.
        /// </summary>
        private static string TypeName(XName name, Compilation compilation)
        {
            string[] namespaces = name.NamespaceName.StartsWith("clr-namespace:")
                ? new[] { name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] }
                : new[] { "System.Windows.Controls", "System.Windows" };
            return namespaces.Select(n => n + "." + name.LocalName).First(n => compilation.GetTypeByMetadataName(n) != null);
        }
    }
}
