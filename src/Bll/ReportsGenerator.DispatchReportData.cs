/*
 * Holds one row of a dispatch report: an organization name and 21 nullable decimal values, Disp0
 * through Disp20, each exposed as a plain get/set property over its own backing field. The class
 * is nested inside the partial ReportsGenerator, so other code refers to it as
 * ReportsGenerator.DispatchReportData. HasData is the only logic; it adds up the values and
 * reports whether their total is positive.
 */
using LANVOVEX.Dal;
using System.Data.Linq;

namespace LANVOVEX.Bll
{
    public partial class ReportsGenerator
    {
        /// <summary>
        /// No constructor is declared, so a new instance starts with every value null and
        /// OrganizationName null until the setters are called.
        /// </summary>
        public class DispatchReportData
        {
            /// <summary>
            /// Backing fields for the properties below. The setters do no validation, so negative
            /// values and null are stored exactly as given.
            /// </summary>
            string _organizationName; decimal? _disp0, _disp1, _disp2, _disp3, _disp4, _disp5, _disp6, _disp7, _disp8, _disp9, _disp10, _disp11, _disp12, _disp13, _disp14, _disp15, _disp16, _disp17, _disp18, _disp19, _disp20;

            /// <summary>
            /// Each DispN property reads and writes only its matching _dispN field. HasData reads
            /// all 21 through these getters, so null must keep meaning "no value" for its total to
            /// stay correct.
            /// </summary>
            public decimal? Disp20
            {
                get { return _disp20; }

                set { _disp20 = value; }
            }

            public decimal? Disp19
            {
                get { return _disp19; }

                set { _disp19 = value; }
            }

            public decimal? Disp18
            {
                get { return _disp18; }

                set { _disp18 = value; }
            }

            public decimal? Disp17
            {
                get { return _disp17; }

                set { _disp17 = value; }
            }

            public decimal? Disp16
            {
                get { return _disp16; }

                set { _disp16 = value; }
            }

            public decimal? Disp15
            {
                get { return _disp15; }

                set { _disp15 = value; }
            }

            public decimal? Disp14
            {
                get { return _disp14; }

                set { _disp14 = value; }
            }

            public decimal? Disp13
            {
                get { return _disp13; }

                set { _disp13 = value; }
            }

            public decimal? Disp12
            {
                get { return _disp12; }

                set { _disp12 = value; }
            }

            public decimal? Disp11
            {
                get { return _disp11; }

                set { _disp11 = value; }
            }

            public decimal? Disp10
            {
                get { return _disp10; }

                set { _disp10 = value; }
            }

            public decimal? Disp9
            {
                get { return _disp9; }

                set { _disp9 = value; }
            }

            public decimal? Disp8
            {
                get { return _disp8; }

                set { _disp8 = value; }
            }

            public decimal? Disp7
            {
                get { return _disp7; }

                set { _disp7 = value; }
            }

            public decimal? Disp6
            {
                get { return _disp6; }

                set { _disp6 = value; }
            }

            public decimal? Disp5
            {
                get { return _disp5; }

                set { _disp5 = value; }
            }

            public decimal? Disp4
            {
                get { return _disp4; }

                set { _disp4 = value; }
            }

            public decimal? Disp3
            {
                get { return _disp3; }

                set { _disp3 = value; }
            }

            public decimal? Disp2
            {
                get { return _disp2; }

                set { _disp2 = value; }
            }

            public decimal? Disp1
            {
                get { return _disp1; }

                set { _disp1 = value; }
            }

            public decimal? Disp0
            {
                get { return _disp0; }

                set { _disp0 = value; }
            }

            /// <summary>
            /// HasData does not read OrganizationName, so a row that has a name but no values still
            /// reports no data.
            /// </summary>
            public string OrganizationName
            {
                get { return _organizationName; }

                set { _organizationName = value; }
            }

            /// <summary>
            /// Returns true only when the sum of the 21 values, with each null counted as zero, is
            /// greater than zero. The HasValue checks stop a null from making the whole sum null,
            /// and the casts unwrap the values that are set. Example: Disp3 = 2 with all others
            /// null gives 2, so true. All null gives 0, so false. Disp0 = 5 and Disp1 = -5 give 0,
            /// so false even though both are set.
            /// </summary>
            public bool HasData()
            {
                // Decimal addition is always checked, so a total beyond decimal.MaxValue throws
                // OverflowException instead of returning a result.
                if ((Disp0.HasValue == true ? (decimal)Disp0 : 0)
                    + (Disp1.HasValue == true ? (decimal)Disp1 : 0)
                    + (Disp2.HasValue == true ? (decimal)Disp2 : 0)
                    + (Disp3.HasValue == true ? (decimal)Disp3 : 0)
                    + (Disp4.HasValue == true ? (decimal)Disp4 : 0)
                    + (Disp5.HasValue == true ? (decimal)Disp5 : 0)
                    + (Disp6.HasValue == true ? (decimal)Disp6 : 0)
                    + (Disp7.HasValue == true ? (decimal)Disp7 : 0)
                    + (Disp8.HasValue == true ? (decimal)Disp8 : 0)
                    + (Disp9.HasValue == true ? (decimal)Disp9 : 0)
                    + (Disp10.HasValue == true ? (decimal)Disp10 : 0)
                    + (Disp11.HasValue == true ? (decimal)Disp11 : 0)
                    + (Disp12.HasValue == true ? (decimal)Disp12 : 0)
                    + (Disp13.HasValue == true ? (decimal)Disp13 : 0)
                    + (Disp14.HasValue == true ? (decimal)Disp14 : 0)
                    + (Disp15.HasValue == true ? (decimal)Disp15 : 0)
                    + (Disp16.HasValue == true ? (decimal)Disp16 : 0)
                    + (Disp17.HasValue == true ? (decimal)Disp17 : 0)
                    + (Disp18.HasValue == true ? (decimal)Disp18 : 0)
                    + (Disp19.HasValue == true ? (decimal)Disp19 : 0)
                    + (Disp20.HasValue == true ? (decimal)Disp20 : 0) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
