namespace Rotor.CommonControls
{
    /// <summary>
    /// A sample number as the user types it: prefix, number and suffix.
    /// </summary>
    public class SampleId
    {
        public string Prefix { get; set; }

        /// <summary>
        /// The number part (Sample.Number).
        /// </summary>
        public string Id { get; set; }

        public string Suffix { get; set; }
    }
}
