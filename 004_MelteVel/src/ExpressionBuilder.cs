using System;

namespace MelteVel
{
    /// <summary>
    /// Used to construct the transforms for analog inputs
    /// </summary>
    public class ExpressionBuilder
    {

        /// <summary>
        /// Defaults to 0, so an instance reads as a 0-based range until SetMinMax assigns one.
        /// </summary>
        private int _range_min;
        private double _scale_min;
        /// <summary>
        /// Default maximum is kept when SetMinMax gets a range it does not list; with the default
        /// minimum of 0 that is the same as i20mV.
        /// </summary>
        private int _range_max = 20000;
        private double _scale_max = 100.0;


        public ExpressionBuilder(BrasaTecAnalogRangeType range)
        {
            this.SetMinMax(range);
        }

        public ExpressionBuilder(BrasaTecAnalogRangeType range, double ScaleMin, double ScaleMax)
        {
            this.SetMinMax(range);
            // Scale bounds are set after SetMinMax because SetMinMax only touches the range
            // fields; the other constructor keeps a scale of 0 to 100.
            ScaleMinimum = ScaleMin;
            ScaleMaximum = ScaleMax;
        }

        public double ScaleMinimum
        {
            get { return _scale_min; }
            set { _scale_min = value; }
        }

        public double ScaleMaximum
        {
            get { return _scale_max; }
            set { _scale_max = value; }
        }

        public int RangeMinimum
        {
            get { return _range_min; }
            set { _range_min = value; }
        }

        public int RangeMaximum
        {
            get { return _range_max; }
            set { _range_max = value; }
        }

        /// <summary>
        /// This is the expression that will be passed to the processor to perform the transform.
        /// </summary>
        public string Expression
        {
            get
            {
                return this.Eval();
            }
        }


        /// <summary>
        /// Sets the minimum and maximum properties to match the range chosen by the user
        /// </summary>
        /// <param name="range"></param>
        private void SetMinMax(BrasaTecAnalogRangeType range)
        {
            if (range == BrasaTecAnalogRangeType.i1_28V)
            {
                this._range_min = 0;
                this._range_max = 12800;
            }
            else if (range == BrasaTecAnalogRangeType.i160mV)
            {
                this._range_min = 0;
                this._range_max = 16000;
            }
            else if (range == BrasaTecAnalogRangeType.i2_56V)
            {
                this._range_min = 0;
                this._range_max = 25600;
            }
            else if (range == BrasaTecAnalogRangeType.i20mV)
            {
                this._range_min = 0;
                this._range_max = 20000;
            }
            else if (range == BrasaTecAnalogRangeType.i4_20mA_124)
            {
                // Both 4-20mA ranges share the same raw bounds, so the expression starts by
                // subtracting the 4000 offset.
                this._range_min = 4000;
                this._range_max = 20000;
            }
            else if (range == BrasaTecAnalogRangeType.i4_20mA_62)
            {
                this._range_min = 4000;
                this._range_max = 20000;
            }
            else if (range == BrasaTecAnalogRangeType.i40mV)
            {
                this._range_min = 0;
                this._range_max = 4000;
            }
            else if (range == BrasaTecAnalogRangeType.i80mV)
            {
                this._range_min = 0;
                this._range_max = 8000;
            }
        }

        /// <summary>
        /// Evaluates the expression to perform the transform we want.
        /// </summary>
        private string Eval()
        {
            // The offset and the intercept are only written when nonzero. For example, 4000..20000
            // scaled to 0..100 gives "(x - 4000) * 0.00625".
            if (this._range_min != 0)
            {
                if (this._scale_min != 0.0)
                {
                    // The numbers use the current culture's ToString, so under a locale with a
                    // decimal comma the text holds commas instead of dots.
                    return "(x - " + this._range_min.ToString() + ") * " + this.dStep().ToString() + " + " + this._scale_min.ToString();
                }
                else
                {
                    return "(x - " + this._range_min.ToString() + ") * " + this.dStep().ToString();
                }
            }
            else
            {
                if (this._scale_min != 0.0)
                {
                    return "x * " + this.dStep().ToString() + " + " + this._scale_min.ToString();
                }
                else
                {
                    return "x * " + this.dStep().ToString();
                }
            }
        }

        /// <summary>
        /// This is the scale factor, or 'slope' if you will, of the curve that represents the transform
        /// </summary>
        private double dStep()
        {
            // The slope is negated when ScaleMinimum exceeds ScaleMaximum, so the output falls as
            // x rises. For example, 0..20000 scaled to 100..0 gives -0.005.
            if (this.ScaleMinimum > this.ScaleMaximum)
            {
                // Return the magnitude of (Max - Min) / (iMax - iMin) to reverse our 'slope'.
                return System.Math.Abs(this.ScaleMaximum - this.ScaleMinimum) / System.Math.Abs(this._range_max - this._range_min) * -1.0;
            }
            // Return the magnitude of (Max - Min) / (iMax - iMin)
            return System.Math.Abs(this.ScaleMaximum - this.ScaleMinimum) / System.Math.Abs(this._range_max - this._range_min);
        }

    }
}
