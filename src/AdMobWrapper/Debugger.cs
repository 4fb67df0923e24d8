using UnityEngine;

namespace AdMobWrapper
{
	//Вывод сообщений рекламы в лог, только когда включен debugMode
	public static class Debugger
	{
		public static void Log(string message)
		{
			if(AdMobWrapperClass.adMobData.debugMode)
			{
				Debug.Log(message);
			}
		}
	}
}
