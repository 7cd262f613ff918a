/*
 * Numbers the tags for JSON node kinds from 1 to 7, matching those declared elsewhere.
 */
namespace com.adjust.sdk {
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7,
	}
}
