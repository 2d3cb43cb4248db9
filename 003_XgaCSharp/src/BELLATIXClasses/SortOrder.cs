/*
 * Sort direction values, plus test sort keys for start time, end time, equipment name and
 * operator, each with a direction variant.
 */
namespace XgaCSharp.BELLATIXClasses
{
    public enum SortOrder
    {
        Ascending, 
        Descending 
    }

    public enum TestSort
    {
        StartTime,
        StartTimeAscending,
        EndTime,
        EndTimeAscending,
        EquipmentName,
        EquipmentNameDescending,
        Operator,
        OperatorDescending
    }
}
