/*
 * Contract for retrieving a provider's short-course funding output for a given collection year and
 * period.
 */
using DC.ILR.FundingService.GSO.FundingOutput.Model.Output;
using System.Threading;
using System.Threading.Tasks;

namespace DC.ILR.FundingService.GSO.Service.Interfaces
{
    public interface IOutputService
    {
        Task<GSOGlobal> GetFundingOutputAsync(int ukprn, string collectionYear, int collectionPeriod, CancellationToken cancellationToken);
    }
}
