/*
 * Three status-bar handling values, numbered 0 to 2 by default.
 */
namespace ChartboostSDK
{
  public enum CBStatusBarBehavior
  {
    Ignore,
    RespectButtons,
    Respect,
  }
}
