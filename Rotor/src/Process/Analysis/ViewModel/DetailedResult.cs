/*
 * Reads, for one task methodic, the stored result-function values and the methodic's graph points,
 * and turns them into dictionaries a view can bind to. The constructor creates every dictionary
 * empty and only then runs LoadAdditionalResults and LoadGraphs, which fill them through the
 * entities' Find queries. LoadAdditionalResults turns sample, reagent and mix ids into display
 * names, using caches that live for one call. It files each value into exactly one dictionary,
 * chosen by which of sample, mix and channel the value has. LoadGraphs parses each component's X
 * and Y text into points and keeps only components and graphs that yield at least one point.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using DataAccess.Entities;
using MethodicDescriptionLib;
using Rotor.Properties;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// The additional results the result function stored for a task methodic
    /// (ResultFunctionParameterValues), grouped by what each value was computed for: a sample (or a
    /// reagent), a reaction mix and a channel. Each dictionary is keyed in that order and ends with
    /// parameter name → value. Graphs holds the methodic's graphs: graph name → component → its
    /// points (a PointCollection read from GraphComponentValues).
    /// </summary>
    public class DetailedResult : ViewModelBase
    {
        /// <summary>
        /// The properties are set only here, so none of them is ever null, and a task methodic with
        /// no stored values or graphs leaves them all empty. The loaders must run after the
        /// dictionaries exist, because they add into them.
        /// </summary>
        public DetailedResult(DeviceTaskMethodic taskMethodic)
        {
            DisplayName = Resources.DetailedWord;

            SampleMixChannelAdditionalResults = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();
            SampleMixAdditionalResults = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            SampleChannelAdditionalResults = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            ChannelMixAdditionalResults = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            SampleAdditionalResults = new Dictionary<string, Dictionary<string, string>>();
            MixAdditionalResults = new Dictionary<string, Dictionary<string, string>>();
            ChannelAdditionalResults = new Dictionary<string, Dictionary<string, string>>();
            AdditionalResults = new Dictionary<string, string>();
            Graphs = new Dictionary<string, Dictionary<GraphComponentDescription, object>>();

            LoadAdditionalResults(taskMethodic);
            LoadGraphs(taskMethodic);
        }

        #region Properties

        /// <summary>sample → mix → channel → parameter → value</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>> SampleMixChannelAdditionalResults { get; private set; }

        /// <summary>sample → mix → parameter → value</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> SampleMixAdditionalResults { get; private set; }

        /// <summary>sample → channel → parameter → value</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> SampleChannelAdditionalResults { get; private set; }

        /// <summary>channel → mix → parameter → value</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> ChannelMixAdditionalResults { get; private set; }

        /// <summary>sample → parameter → value</summary>
        public Dictionary<string, Dictionary<string, string>> SampleAdditionalResults { get; private set; }

        /// <summary>mix → parameter → value</summary>
        public Dictionary<string, Dictionary<string, string>> MixAdditionalResults { get; private set; }

        /// <summary>channel → parameter → value</summary>
        public Dictionary<string, Dictionary<string, string>> ChannelAdditionalResults { get; private set; }

        /// <summary>parameter → value, for the task methodic as a whole</summary>
        public Dictionary<string, string> AdditionalResults { get; private set; }

        /// <summary>
        /// graph name → component → points. Each value is the PointCollection that LoadGraphs
        /// built, typed as object. A missing graph name is stored as the empty string, and graphs
        /// that share a name keep only the one loaded last.
        /// </summary>
        public Dictionary<string, Dictionary<GraphComponentDescription, object>> Graphs { get; private set; }

        #endregion

        #region Loading

        private void LoadAdditionalResults(DeviceTaskMethodic taskMethodic)
        {
            // These name caches last for this call only, so each id's entity name is read once
            // however many values refer to it. Reagents have their own cache, so a sample and a
            // reagent with the same id never share a name.
            var sampleNames = new Dictionary<long, string>();
            var reagentNames = new Dictionary<long, string>();
            var mixNames = new Dictionary<long, string>();

            foreach (ResultFunctionParameterValue value in ResultFunctionParameterValue.Find(o => o.IdDeviceTaskMethodic == taskMethodic.Id))
            {
                // A value with both a sample and a reagent is named after the sample. Otherwise a
                // reagent name fills the same slot, so reagent values land in the sample-keyed
                // dictionaries.
                string sample = null;
                if (value.IdSample != null)
                {
                    // The name is the three parts joined with no separator, e.g. "A", "12" and "b"
                    // give "A12b".
                    sample = GetName(sampleNames, value.IdSample.Value, () => value.Sample.Prefix + value.Sample.Number + value.Sample.Suffix);
                }
                else if (value.IdReagent != null)
                {
                    sample = GetName(reagentNames, value.IdReagent.Value, () => value.Reagent.Name);
                }
                string mix = value.IdReactionMix == null ? null : GetName(mixNames, value.IdReactionMix.Value, () => value.ReactionMix.Name);
                // An empty channel name counts as no channel. A mix whose name is null still
                // counts as a mix, because GetName turns a null name into the empty string, never
                // null.
                string channel = string.IsNullOrEmpty(value.ChannelName) ? null : value.ChannelName;
                // Values with no parameter name share the empty key, so within one slot the last
                // of them wins.
                string parameter = value.ResultFunctionParameterName ?? string.Empty;

                // The first matching case decides, going from the most specific combination down.
                // Example: sample and channel with no mix go to SampleChannelAdditionalResults;
                // channel and mix with no sample go to ChannelMixAdditionalResults, keyed by
                // channel first; a value with none of the three goes to AdditionalResults.
                if (sample != null && mix != null && channel != null)
                    Add(Get(Get(Get(SampleMixChannelAdditionalResults, sample), mix), channel), parameter, value.Value);
                else if (sample != null && mix != null)
                    Add(Get(Get(SampleMixAdditionalResults, sample), mix), parameter, value.Value);
                else if (sample != null && channel != null)
                    Add(Get(Get(SampleChannelAdditionalResults, sample), channel), parameter, value.Value);
                else if (sample != null)
                    Add(Get(SampleAdditionalResults, sample), parameter, value.Value);
                else if (channel != null && mix != null)
                    Add(Get(Get(ChannelMixAdditionalResults, channel), mix), parameter, value.Value);
                else if (mix != null)
                    Add(Get(MixAdditionalResults, mix), parameter, value.Value);
                else if (channel != null)
                    Add(Get(ChannelAdditionalResults, channel), parameter, value.Value);
                else
                    Add(AdditionalResults, parameter, value.Value);
            }
        }

        /// <summary>
        /// Every graph of the methodic with the components that have values for this task methodic.
        /// GraphComponentValues.X and .Y hold the numbers of a component's points, invariant culture,
        /// separated by ';' (X[i] pairs with Y[i]); several rows of one component add their points in
        /// row order.
        /// </summary>
        private void LoadGraphs(DeviceTaskMethodic taskMethodic)
        {
            // Graphs are taken from the methodic, but their values only from this task methodic,
            // so a graph with no values for this task methodic is left out.
            foreach (Graph graph in Graph.Find(o => o.IdMethodic == taskMethodic.IdMethodic))
            {
                var components = new Dictionary<GraphComponentDescription, object>();
                foreach (GraphComponent component in GraphComponent.Find(o => o.IdGraph == graph.Id))
                {
                    var points = new PointCollection();
                    foreach (GraphComponentValue value in GraphComponentValue.Find(o => o.IdDeviceTaskMethodic == taskMethodic.Id && o.IdGraphComponent == component.Id))
                    {
                        // A null X or Y becomes one empty piece, which fails parsing and adds no
                        // point.
                        string[] xs = (value.X ?? string.Empty).Split(';');
                        string[] ys = (value.Y ?? string.Empty).Split(';');
                        // Points pair by index and stop at the end of the shorter list: X "1;2;3"
                        // with Y "5;6" gives (1,5) and (2,6).
                        for (int i = 0; i < xs.Length && i < ys.Length; i++)
                        {
                            double x, y;
                            // A pair where either side fails to parse is dropped without shifting
                            // the later pairs: X "1;a;3" with Y "4;5;6" gives (1,4) and (3,6).
                            // NumberStyles.Float allows a sign, a decimal point and an exponent
                            // but no group separators, so "1,5" fails while "1.5" and "1e3" parse.
                            if (double.TryParse(xs[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                                double.TryParse(ys[i], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                            {
                                points.Add(new Point(x, y));
                            }
                        }
                    }
                    // A component with no parsed point is not listed, and a graph with no listed
                    // component is skipped below.
                    if (points.Count > 0)
                    {
                        components.Add(Describe(component), points);
                    }
                }
                if (components.Count > 0)
                {
                    Graphs[graph.Name ?? string.Empty] = components;
                }
            }
        }

        /// <summary>
        /// The component as the methodic package described it; the colour is stored as "A;R;G;B".
        /// </summary>
        private static GraphComponentDescription Describe(GraphComponent component)
        {
            // This is the fallback when Color is missing or malformed: only A is set, so the
            // colour channels keep ColorDescription's defaults.
            var color = new ColorDescription { A = 255 };
            string[] argb = (component.Color ?? string.Empty).Split(';');
            byte a, r, g, b;
            // All four parts must parse as bytes, or the whole fallback is kept. "255;0;128;0"
            // gives A 255, R 0, G 128, B 0, while "255;0;300;0" or a string with three parts falls
            // back.
            if (argb.Length == 4 && byte.TryParse(argb[0], out a) && byte.TryParse(argb[1], out r) &&
                byte.TryParse(argb[2], out g) && byte.TryParse(argb[3], out b))
            {
                color = new ColorDescription { A = a, R = r, G = g, B = b };
            }
            return new GraphComponentDescription
                       {
                           Id = component.Id,
                           Name1 = component.Name,
                           Name2 = component.Name,
                           Designation = component.Designation,
                           Type = component.Type,
                           DashType = component.DashType,
                           ThicknessType = component.Thickness,
                           StrokeColor = color
                       };
        }

        /// <summary>
        /// Get-or-read for the name caches: read runs only on the first lookup of an id, and a null
        /// result is cached as the empty string.
        /// </summary>
        private static string GetName(Dictionary<long, string> names, long id, System.Func<string> read)
        {
            string name;
            if (!names.TryGetValue(id, out name))
            {
                name = read() ?? string.Empty;
                names.Add(id, name);
            }
            return name;
        }

        /// <summary>
        /// Get-or-create for one nesting level. Chained calls build the whole path, e.g. Get(Get(d,
        /// sample), mix) yields the parameter dictionary for that sample and mix, creating any
        /// missing levels.
        /// </summary>
        private static Dictionary<string, T> Get<T>(Dictionary<string, Dictionary<string, T>> dictionary, string key)
        {
            Dictionary<string, T> inner;
            if (!dictionary.TryGetValue(key, out inner))
            {
                inner = new Dictionary<string, T>();
                dictionary.Add(key, inner);
            }
            return inner;
        }

        /// <summary>
        /// The indexer replaces instead of throwing, so a parameter repeated in the same slot keeps
        /// the value enumerated last.
        /// </summary>
        private static void Add(Dictionary<string, string> dictionary, string parameter, string value)
        {
            dictionary[parameter] = value;
        }

        #endregion
    }
}
