// Stand-in for the Blend SDK's XAML namespaces (ed:, ec:, ei:, ee:), which map onto the stand-in types of this assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Shapes")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/controls", "Microsoft.Expression.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Core")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Layout")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/effects", "Microsoft.Expression.Media.Effects")]
