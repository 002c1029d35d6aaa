/*
 * Read-only view of one financial record, as listed under ILearningDelivery.AppFinRecords.
 */
using System;

namespace DC.ILR.Model.Interface
{
    public interface IAppFinRecord
    {
        string AFinType { get; }

        int AFinCode { get; }

        DateTime AFinDate { get; }

        int AFinAmount { get; }
    }
}
