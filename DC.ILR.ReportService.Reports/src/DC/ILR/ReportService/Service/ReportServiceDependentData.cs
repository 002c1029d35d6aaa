/*
 * Stores one object per exact type argument: Set overwrites an earlier value for that type, and
 * Get gives default when none was set, so a value set as Message is not found through
 * Get<IMessage>.
 */
using System;
using System.Collections.Generic;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Service
{
    public class ReportServiceDependentData : IReportServiceDependentData
    {
        private readonly Dictionary<Type, object> _data = new Dictionary<Type, object>();

        /// <summary>
        /// Default (null) when nothing was set for the type.
        /// </summary>
        public T Get<T>()
        {
            return _data.TryGetValue(typeof(T), out var value) ? (T)value : default;
        }

        public void Set<T>(T value)
        {
            _data[typeof(T)] = value;
        }
    }
}
