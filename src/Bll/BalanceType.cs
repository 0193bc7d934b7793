/*
 * Defines two alternative modes, one keyed to requested dates, one to planned dates.
 */
namespace LANVOVEX.Bll
{
    public enum BalanceType
    {
        ByRequestedDate,
        ByPlannedDate
    }
}
