/*
 * Processed ends the offers' turns for a change; Rejected passes on.
 */
namespace OBTAVEL.SceneManagement
{
	public enum OfferReply
	{
		Processed,
		Rejected
	}
}
