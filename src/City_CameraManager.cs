/*
 * Keeps one lazily created CityManager, reached through Instance(); the private constructor blocks
 * other instances.
 */
using System.Xml.Serialization;

public class CityManager
{
	private static CityManager m_instance;

	private uint[] m_npcList;

	private CityManager()
	{
	}

	public static CityManager Instance()
	{
		if (m_instance == null)
		{
			m_instance = new CityManager();
		}
		return m_instance;
	}

	private void init()
	{
	}

	private void handleOnNpcEvent()
	{

	}

	private void genStimulatedPlayer()
	{
	}
}

class StimulatedPlayer
{

}
