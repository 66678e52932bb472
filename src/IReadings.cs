namespace ELVOVIO
{
    /// <summary>
    /// Live readings display: implemented by the Readings tab and by the ELVOVIO control.
    /// </summary>
    public interface IReadings
    {
        void UpdateStatus(bool available);
        void DisplayReadings(Measurements measures, uint displayLimit);
        void DisplayAlarms(RelayAlarms alms);
        void DisplayStatusTU(StatusTU stat, uint mask);
    }
}
