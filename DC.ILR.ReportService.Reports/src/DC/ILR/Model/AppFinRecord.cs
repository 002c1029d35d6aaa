/*
 * Settable implementation of IAppFinRecord: one financial record of a delivery, with type, code,
 * date and a whole-number amount.
 */
using System;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class AppFinRecord : IAppFinRecord
    {
        public string AFinType { get; set; }

        public int AFinCode { get; set; }

        public DateTime AFinDate { get; set; }

        public int AFinAmount { get; set; }
    }
}
