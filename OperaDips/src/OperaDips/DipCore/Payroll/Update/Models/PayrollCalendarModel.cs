/*
 * Holds a payroll calendar period's usual pay date, actual pay date and end date, each of which
 * may be null.
 */
using System;

namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class PayrollCalendarModel
    {
        public DateTime? UsualPayDate { get; set; }    //datepaymusual
        public DateTime? AcualPayDate { get; set; }    //datepayact
        public DateTime? EndDate { get; set; }          //enddate
    }
}
