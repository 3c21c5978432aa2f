namespace NetworkInfo
{
  /// <summary>
  /// Result codes of the NetworkInfoAbstract requests. OK is 0, as IOL_Master compares results
  /// with 0; the communication errors are the positive codes its methods document (6 abnormal
  /// reply, 7 other error, 13 no reply data), the request errors are negative.
  /// </summary>
  public interface IModelFunction
  {
    /// <summary> success </summary>
    const int OK = 0;
    /// <summary> connect, disconnect or other failure </summary>
    const int NG = 7;
    /// <summary> parameter id with no command </summary>
    const int PARAMETER_ERROR = -1;
    /// <summary> command could not be built from the input (port or size out of range) </summary>
    const int INPUT_ERROR = -2;
    /// <summary> nothing, or too little, received </summary>
    const int NO_RESPONSE = 13;
    /// <summary> reply with an error status </summary>
    const int INVALID_RESPONSE = 6;
  }

  /// <summary>
  /// Result of a request as IOL_Master compares it.
  /// </summary>
  public enum Result
  {
    /// <summary> success, equal to IModelFunction.OK </summary>
    RESULT_OK = IModelFunction.OK
  }
}
