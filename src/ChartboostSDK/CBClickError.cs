/*
 * Declares four click-failure values, numbered 0 through 3 by default.
 */
namespace ChartboostSDK
{
  public enum CBClickError
  {
    UriInvalid,
    UriUnrecognized,
    AgeGateFailure,
    Internal,
  }
}
