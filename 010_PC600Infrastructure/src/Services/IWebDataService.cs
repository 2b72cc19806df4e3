/*
 * Exposes only Start and Stop to control a web data component.
 */
namespace PC600.Infrastructure.Services
{
    public interface IWebDataService
    {
        void Start();
        void Stop();
    }
}
