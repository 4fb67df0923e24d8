using UnityEngine;

/// <summary>
/// Maps a value in Min..Max to a 0–1 fraction and back; only the forward direction clamps.
/// </summary>
public static class ValueNormaliser
{
	public static float GetNormalisedValue(float Min, float Max, float DiapasonValue)
	{
		if (DiapasonValue > Max)
		{
			DiapasonValue = Max;
		}
		if (DiapasonValue < Min)
		{
			DiapasonValue = Min;
		}

		float MaxmMinDiapason = Max - Min;

		float DiapasonValueOnMin = DiapasonValue - Min;
			
		float OnedivDiapason = MaxmMinDiapason / 100f;
		
		// Dividing by a hundredth of the range and then by 100 cancel out: Min 10, Max 20, value
		// 15 gives 5 / 0.1 / 100 = 0.5.
		float DiapasonValueOnedivDiapason = (DiapasonValueOnMin / OnedivDiapason);
		
		return DiapasonValueOnedivDiapason / 100f;
	}
	
	public static float GetDiapasonValue(float Min, float Max, float NormalisedValue)
	{

		float MaxmMinDiapason = Max - Min;
		
		float OnedivDiapason = MaxmMinDiapason / 100f;

		// No clamping here, so inputs outside 0–1 extrapolate past the range.
		return Min + ((NormalisedValue*100f)*OnedivDiapason);
	}
}
