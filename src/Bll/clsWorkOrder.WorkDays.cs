using System;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        /// <summary>
        /// Returns the underlying row itself, so changes through Data go straight to it.
        /// </summary>
        public TableWorkOrder Data
        {
            get
            {
                return _DataRow;
            }
        }

        // calc time of delivery: (norm regl, norm service, 2013-04-16)
        static DateTime? CalculateLeadTimeDays(int? customerId, int? contractorId, decimal? Quantity, DateTime? SendDate)
        {
            // Null unless customer, contractor and quantity are all given and a relation row has
            // DefaultTimeDurationDays. Norm days are DefaultTimeDurationDays × Quantity / 9; for
            // example 18 × 3 / 9 = 6. That count is converted by ConvertRegDaysToWorkDays and
            // added to SendDate, or to now when SendDate is null.
            DateTime? result;
            result = null;

            // calc only if contractor & client & quantity are present
            if ((customerId != null) && (contractorId != null) && (Quantity!=null))
            {
                using (lqCyberioDataContext db = new lqCyberioDataContext())
                {
                    // default norm time of delivery
                    decimal? leadTimeDays = (from orgr in db.TableOrganizationRelations
                                             where orgr.ContractorId == contractorId 
                                                && orgr.CustomerId == customerId
                                             select orgr.DefaultTimeDurationDays).FirstOrDefault();
                    if (leadTimeDays != null) // there's info in table 
                    {
                        // The int cast drops the fraction: 10 × 2 / 9 = 2.22 becomes 2.
                        double t = ConvertRegDaysToWorkDays((int)(leadTimeDays.Value * Quantity.Value/9), SendDate);

                        if (SendDate != null)
                            result = ((DateTime)SendDate).AddDays(t);
                        else
                            result = DateTime.Now.AddDays(t);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// convert regular days into work days, count week-ends
        /// no public holydays are taken into account
        /// </summary>
        public static int ConvertRegDaysToWorkDays(int NormDays, DateTime? StartDate = null)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6. Each block of 7 norm days beyond the
            // first 7 adds 5 days. Two more days are added when the remainder plus the start
            // weekday exceeds 5. Examples: Monday with 3 gives 3; Friday with 3 gives 5; Saturday
            // with 2 gives 2 + 2 + 2 = 6.
            int totalDaysAdd = 0;
            int currentDayOfWeek = (int)(StartDate ?? DateTime.Now).DayOfWeek;

            while (NormDays > 7)
            {
                totalDaysAdd += 5;
                NormDays -= 7;
            }

            totalDaysAdd += NormDays;

            if (NormDays + currentDayOfWeek > 5)
                totalDaysAdd += 2;

            // if start date == holyday, then add 1 more day
            if (currentDayOfWeek == (int)DayOfWeek.Saturday)
                totalDaysAdd += 2;
            else
                if (currentDayOfWeek == (int)DayOfWeek.Sunday)
                    totalDaysAdd += 1;

            return totalDaysAdd;
        }


        /// <summary>
        /// Marker stored in ActualDelivaryDate for deleted or disqualified orders. The queries
        /// exclude it by equality, or by year 2099 or later.
        /// </summary>
        public static DateTime CONST_DateDeleted = new DateTime(2099, 1, 1);
        public static DateTime CONST_SomeFutureDate = new DateTime(2090, 12, 31);


        public class DistributionEvent
        {
            private DateTime _EventDate;
            private decimal _Quantity;
            private decimal _Value;
            private decimal _Balance;
            private TableWorkOrder _WorkOrder;


            public DateTime EventDate
            {
                get { return _EventDate; }
                set { _EventDate = value; }
            }

            public decimal Quantity
            {
                get { return _Quantity; }
                set { _Quantity = value; }
            }

            public decimal Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            public decimal Balance
            {
                get { return _Balance; }
                set { _Balance = value; }
            }

            public TableWorkOrder WorkOrder
            {
                get { return _WorkOrder; }
                set { _WorkOrder = value; }
            }
        }
    }
}
