/*
 * Section kinds as bit flags, each a distinct power of two so several combine into one value with
 * bitwise OR.
 */
namespace RenteTor
{
	[System.FlagsAttribute]
	public enum SECTION_TYPE
	{
		DETAILS = 1,
		TAGS = 2,
		CONTACT = 4,
		CONNECTION = 8,
		DESC = 16,
		DESC_HB = 32,
		OPENINGTIMES = 64,
		OPENINGTIMES_HB = 128,
		PROGRAM = 256,
		OFFERS = 512,
		SOCIALMEDIA = 1024,
		RESERVE = 2048,
		/// <summary>
		/// Mask of every flag from DESC through RESERVE, totalling 4080; DETAILS, TAGS, CONTACT and
		/// CONNECTION stay outside it.
		/// </summary>
		ICONLESS_SECTION = DESC | DESC_HB | OPENINGTIMES | OPENINGTIMES_HB | PROGRAM | OFFERS | SOCIALMEDIA | RESERVE,
	}
}
