/// <summary>
/// Holds the analytics category and action strings for a successful in-app purchase.
/// </summary>
public class Constants
{
	public const string GA_CATEGORY_IAP = "In App Purchase";
	public const string GA_ACTION_TYPE_IAP_SUCCESS = "Purchase Success";
}
