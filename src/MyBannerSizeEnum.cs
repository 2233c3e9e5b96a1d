/// <summary>
/// Banner sizes asked of the ad networks; with Empty, Flurry displays no banner, as AdTests checks.
/// </summary>
public enum MyBannerSizeEnum
{
	Empty,
	Banner_320x50,
	Banner_468x60,
	Banner_728x90
}
