namespace ELVOVIO
{
    /// <summary>
    /// Column of each TrendRecord field in a trends .csv line (Trends.RECORD_HEADER order).
    /// </summary>
    public enum TREND_RECORD_CSV_ORDER
    {
        TIME, PERIOD, CT, ALARM_STATUSES, WAVEFORM_STATUS, STATUS_MASK, RESERVED,
        VA, VB, VC, VAB, VBC, VCA, IA, IB, IC, IN, IG, KWA, KWB, KWC, KVA, PF, KWH, KVAH
    };
}
