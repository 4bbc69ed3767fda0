namespace QuaveLix.Generic.Enums
{
    /// <summary>
    /// State of a worker thread (ThreadWrapper, ProcessTask) or of a Wireshark application call.
    /// </summary>
    public enum ThreadStatusState
    {
        NotInitialized,
        Running,
        Completed,
        Aborted
    }

    /// <summary>
    /// Result of one step of an analysis.
    /// </summary>
    public enum AnalysisStatus
    {
        Success,
        WarningWithData,
        Failure,
        NoData
    }

    /// <summary>
    /// State of the analysis started by the Analyze button.
    /// </summary>
    public enum ProcessStatusState
    {
        NotStarted,
        Active,
        Paused,
        Aborted,
        Completed
    }

    /// <summary>
    /// What a header field given in the Protocol Profiles window must be.
    /// </summary>
    public enum ValidateWiresharkFieldType
    {
        ADDRESS,
        TIMESTAMP
    }

    /// <summary>
    /// How JitterStatistics works out its statistics.
    /// </summary>
    public enum AnalysisMethod
    {
        OriginalAnalysis
    }
}
