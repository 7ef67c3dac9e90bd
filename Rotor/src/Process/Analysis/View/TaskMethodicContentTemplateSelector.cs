/*
 * Chooses the DataTemplate for a result item by its runtime type, taking the template from the
 * resources of the enclosing viewDeviceTaskResults. DetailedResult and RunResults get their own
 * templates, and any other item gets the per-channel graph template.
 */
using System.Windows;
using System.Windows.Controls;
using Rotor.Process.Analysis.ViewModel;
using Utilities.Helpers;
using Rotor.Process.Analysis.View;
using System.Windows.Media;

namespace Rotor.Process.Analysis.View
{
    public class TaskMethodicContentTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            viewDeviceTaskResults view = 
                VisualHelper.GetVisualParent<viewDeviceTaskResults>(container as Visual);

            // Outside a viewDeviceTaskResults no template is returned, so WPF falls back to its
            // default presentation.
            if(view != null)
            {
                if (item is DetailedResult)
                {
                    return view.Resources["viewDetailedResults"] as DataTemplate;
                } else if (item is RunResults)
                {
                    return view.Resources["viewResultList"] as DataTemplate;
                } else
                return view.Resources["viewGraphArrayValueForChannel"] as DataTemplate;
            }
            else
                return null;
        }
    }
}
