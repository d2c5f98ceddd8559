/*
 * A WPF row control that shows one job's fields in labels and passes its three button clicks to
 * replaceable actions. The properties read and write label Content directly, so the labels are the
 * only storage. Integer properties parse that content back through ConvertToInt. String properties
 * append "" so null content reads as an empty string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace MaxConvert
{
    public partial class LineItem : UserControl
    {
        public string OutFileName = string.Empty;
        /// <summary>
        /// These default to no-op lambdas, so a click before a caller assigns a handler does
        /// nothing instead of throwing a null reference.
        /// </summary>
        public Action down_Click = () => { };
        public Action link_Click = () => { };
        public Action delete_Click = () => { };
        /// <summary>
        /// Any failed conversion, such as non-numeric text or overflow, returns 0. For example,
        /// "12" gives 12 and "abc" gives 0.
        /// </summary>
        public static int ConvertToInt(object str)
        {
            int result = 0;

            try
            {
                result = Convert.ToInt32(str);
            }
            catch
            {
                result = 0;
            }

            return result;
        }

        public int AssId
        {
            get
            {
                return ConvertToInt(this.AssIdLabel.Content);
            }
            set
            {
                this.AssIdLabel.Content = value;
            }
        }
        public string InFileName
        {
            get
            {
                return this.InFileNameLabel.Content + "";
            }
            set
            {
                // Only the file name is shown, with the full path in the tooltip. For example,
                // "C:\in\a.max" displays "a.max", and the getter returns just "a.max".
                this.InFileNameLabel.Content = System.IO.Path.GetFileName(value);
                this.InFileNameLabel.ToolTip = value;
            }
        }
        public string InType
        {
            get
            {
                return this.InTypeLabel.Content + "";
            }
            set
            {
                this.InTypeLabel.Content = value;
            }
        }
        public int InVersion
        {
            get
            {
                return ConvertToInt(this.InVersionLabel.Content);
            }
            set
            {
                this.InVersionLabel.Content = value;
            }
        }
        public int OutVersion
        {
            get
            {
                return ConvertToInt(this.OutVersionLabel.Content);
            }
            set
            {
                this.OutVersionLabel.Content = value;
            }
        }
        public string UploadTime
        {
            get
            {
                return this.UploadTimeLabel.Content + "";
            }
            set
            {
                this.UploadTimeLabel.Content = value;
            }
        }
        public string EndTime
        {
            get
            {
                return this.EndTimeLabel.Content + "";
            }
            set
            {
                this.EndTimeLabel.Content = value;
            }
        }
        public string EndStatus
        {
            get
            {
                return this.EndStatusLabel.Content + "";
            }
            set
            {
                this.EndStatusLabel.Content = value;
            }
        }
        public LineItem()
        {
            InitializeComponent();

            // Each lambda reads the action field when the click happens, so assigning the field
            // after construction still takes effect.
            down.Click += (p1, p2) => down_Click();
            link.Click += (p1, p2) => link_Click();
            delete.Click += (p1, p2) => delete_Click();
        }
    }
}
