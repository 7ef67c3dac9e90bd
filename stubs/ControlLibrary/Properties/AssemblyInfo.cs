// Stand-in for the ControlLibrary library: where its controls find their looks (Themes/Generic.xaml).
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
