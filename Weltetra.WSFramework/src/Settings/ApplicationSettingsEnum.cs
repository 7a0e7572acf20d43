/*
 * Keys for application settings: the application share, job service timings, names, the web root,
 * the timer period and the local temp path.
 */
namespace Weltetra.WSFramework.Settings
{
    public enum ApplicationSettingsEnum
    {
        ApplicationShare, JobServiceTimeInterval, JobServiceTransactionTimeout, ApplicationName, WebRooot, ApplicationSettingTimerPeriod, LocalTemp
    }
}
