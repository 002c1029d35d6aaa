using System;
using System.Linq;
using DC.ILR.ReportService.Models.Abstract;
using DC.ILR.ReportService.Models.Fm36;
using DC.ILR.ReportService.Reports.Abstract;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport
{
    public abstract class BaseTabModelBuilder : AbstractReportModelBuilder
    {
        protected const string DateFormat = "dd/MM/yyyy";

        /// <summary>
        /// Whole years from the date of birth to the given date; null without a date of birth.
        /// </summary>
        protected int? CalculateAge(DateTime? dateOfBirth, DateTime date)
        {
            if (dateOfBirth is null)
            {
                return null;
            }

            var age = date.Year - dateOfBirth.Value.Year;
            return date.Date < dateOfBirth.Value.Date.AddYears(age) ? age - 1 : age;
        }

        /// <summary>
        /// Adds Period1 up to Period{returnPeriod}; a null period counts as 0.
        /// </summary>
        protected decimal SumPeriodValues(int returnPeriod, AbstractPeriodisedValue value)
        {
            var periods = new[]
            {
                value.Period1, value.Period2, value.Period3, value.Period4, value.Period5, value.Period6,
                value.Period7, value.Period8, value.Period9, value.Period10, value.Period11, value.Period12,
            };

            return periods.Take(returnPeriod).Sum(period => period.GetValueOrDefault());
        }

        /// <summary>
        /// Sums one FM36 periodised attribute up to the return period; null (not zero) when
        /// there is no FM36 delivery, so the cell shows blank rather than 0. An attribute with no
        /// periodised rows sums to 0.
        /// </summary>
        protected decimal? SumPayments(int returnPeriod, string attributeName, LearningDelivery fm36Delivery)
        {
            if (fm36Delivery == null)
            {
                return null;
            }

            return fm36Delivery.LearningDeliveryPeriodisedValues
                    .Where(val => val.AttributeName == attributeName)
                    .Sum(val => SumPeriodValues(returnPeriod, val));
        }

        /// <summary>
        /// Same as the single-name overload but adds every attribute whose name is in the list,
        /// e.g. all instalment attributes, into one total.
        /// </summary>
        protected decimal? SumPayments(int returnPeriod, string[] attributeNames, LearningDelivery fm36Delivery)
        {
            if (fm36Delivery == null)
            {
                return null;
            }

            return fm36Delivery.LearningDeliveryPeriodisedValues
                    .Where(val => attributeNames.Contains(val.AttributeName))
                    .Sum(val => SumPeriodValues(returnPeriod, val));
        }
    }
}
