/*
 * Defines three result values: an update happened, an insert happened, or it failed.
 */
namespace LANVOVEX.Bll
{
    public enum woStatus
    {
        updated, inserted, failed
    }
}
