/*
 * Has no Unspecified member, so Standard at 0 is the default theme.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum ThemeType
  {
    Standard,
    LightBlue,
    LightBrown,
    Green
  }
}
