/*
 * Converts fragment counts to gem or gold amounts, using the two public static rates below.
 */
using UnityEngine;

public class CurrencyTranslations
{
	/// <summary>
	/// For example, 3 fragments give 60 gems or 600 gold; any other id gives 0.
	/// </summary>
	public static int GetFragmentToCurrency(int value, int id)
	{
		int CurrencyValue = 0;
		switch ((ObjectsID)id)
		{
			case ObjectsID.Objects_Gem_ID:
				CurrencyValue = value * FragmentToGmes;
				break;
			case ObjectsID.Objects_Gold_ID:
				CurrencyValue = value * FragmentToGmes * GamesToGold;
				break;
		}
		
		return CurrencyValue;
	}
	public static int FragmentToGmes = 20;
	public static int GamesToGold = 10;
}
