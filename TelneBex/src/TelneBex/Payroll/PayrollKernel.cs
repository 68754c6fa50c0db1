using System;
using BD;
using Library.ExtensionMethods;
using Utils;

namespace TelneBex.Payroll
{
    /// <summary>
    /// Type of compensation
    /// </summary>
    /// <remarks></remarks>
    public enum CompensationType
    {
        /// <summary>
        /// The compensation is in employees duty time
        /// </summary>
        /// <remarks></remarks>
        EmployeesDutyTime,

        /// <summary>
        /// The compensation is a fixed number of hours
        /// </summary>
        /// <remarks></remarks>
        FixedTimeAmmount,

        // The names the payroll compensation panel (ZallaTec) gives the two types.
        EmployeeDutyTime = EmployeesDutyTime,
        MinimumTime = FixedTimeAmmount
    }

    /// <summary>
    /// Defines the type of breakdown that will be performed
    /// </summary>
    /// <remarks></remarks>
    public enum PayrollMethod
    {
        /// <summary>
        /// Shows the payroll detailed,
        /// </summary>
        /// <remarks></remarks>
        EmployeeAndDayType = 1,

        /// <summary>
        /// Shows  employee times and then adds a breakdown
        /// </summary>
        /// <remarks></remarks>
        WorkdayAndDayType = 0
    }

    /// <summary>
    /// Defines the breakdown type used to calculate the amount
    /// </summary>
    /// <remarks></remarks>
    public struct CostBreakdown
    {
        /// <summary>
        /// Beginning time of the payroll item
        /// </summary>
        /// <remarks></remarks>
        public string From;

        /// <summary>
        /// Ending time of the Payroll item
        /// </summary>
        /// <remarks></remarks>
        public string To;

        /// <summary>
        /// Date to apply the time verification
        /// </summary>
        /// <remarks></remarks>
        public string Date;
    }


    /// <summary>
    /// Type of rounding applied to the payroll item
    /// </summary>
    /// <remarks></remarks>
    public enum CostRounding
    {
        /// <summary>
        /// Rounds the the total time up
        /// </summary>
        /// <remarks></remarks>
        Upwards,

        /// <summary>
        /// Round the total time down
        /// </summary>
        /// <remarks></remarks>
        Downwards,

        /// <summary>
        /// Round the total time based on a value
        /// </summary>
        /// <remarks></remarks>
        BasedOnValue
    }
}
