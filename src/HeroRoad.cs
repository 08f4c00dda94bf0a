/// <summary>
/// A held hero road: the missions conquered on it and its sample.
/// </summary>
public class HeroRoad
{
    public int conquestCount;
    public HeroRoadSample sample;

    public HeroRoad(int sid, int conquestCount)
    {
        this.conquestCount = conquestCount;
        sample = HeroRoadManagerment.Instance.getSampleBySid<HeroRoadSample>(sid);
    }
}
