using System.Collections.Generic;

    class Channel
    {
        public string Label;
        public ReliabilityModel Settings;
        public bool Visible;
        public double Minimum, Maximum, Offset, Scale, Gain, Threshold;

        /// <summary>
        /// Count is not kept in step with Samples here; ResizeSamples changes Samples alone.
        /// </summary>
        public int Count;
        public List<double> Samples = new List<double>();

        public Channel(string label)
        {
            this.Label = label;
            this.Settings = new ReliabilityModel();
        }

        /// <summary>
        /// Override the variables in this object to equal those in the given object
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(Channel other)
        {
            this.Label = other.Label;
            this.Settings.CopyFrom(other.Settings);
            this.Visible = other.Visible;
            this.Minimum = other.Minimum;
            this.Maximum = other.Maximum;
            this.Offset = other.Offset;
            this.Scale = other.Scale;
            this.Gain = other.Gain;
            this.Threshold = other.Threshold;
        }




        /// <summary>
        /// Set the number of entries in the list of samples, each reset to zero when the size changes
        /// </summary>
        /// <param name="size"></param>
        public void ResizeSamples(int size)
        {
            // An equal size keeps existing values; any change clears and zero-fills the whole
            // list, so old samples are lost even when growing. A size of zero or below leaves the
            // list empty.
            if (this.Samples.Count == size)
            {
                return;
            }
            this.Samples.Clear();

            for (int i = 0; i < size; i++)
            {
                this.Samples.Add(0);
            }

        }

    }
