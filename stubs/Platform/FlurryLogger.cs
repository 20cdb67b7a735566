// Stand-in for the game's Flurry analytics logger: the events it would send are only logged.
using UnityEngine;

public class FlurryLogger
{
    public void Gem_Consume(string type, int count)
    {
        Debug.Log("Flurry Gem_Consume " + type + " " + count);
    }

    public void Coin_Consume(string type, int count)
    {
        Debug.Log("Flurry Coin_Consume " + type + " " + count);
    }

    public void Level_Play_First(string level)
    {
        Debug.Log("Flurry Level_Play_First " + level);
    }

    public void Quickplay_statistics()
    {
        Debug.Log("Flurry Quickplay_statistics");
    }
}
