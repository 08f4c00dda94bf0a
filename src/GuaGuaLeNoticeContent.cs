using System;

/// <summary>
/// A scratch-card notice's content: "iconID|qualityID|tier|tier...", each tier its prizes
/// "type,sid,num" split by ';'. A prize of type -1 is a ticket, drawn with the icon and quality here.
/// </summary>
public class GuaGuaLeNoticeContent
{
    public int LottoryIconID;
    public int QualityID;
    public PrizeSample[][] PrizeList;

    public GuaGuaLeNoticeContent(string str)
    {
        string[] fields = str.Split('|');
        LottoryIconID = StringKit.toInt(fields[0]);
        QualityID = StringKit.toInt(fields[1]);
        PrizeList = new PrizeSample[fields.Length - 2][];
        for (int i = 2; i < fields.Length; i++)
        {
            PrizeList[i - 2] = Array.ConvertAll(fields[i].Split(';'), prize => new PrizeSample(prize, ','));
        }
    }
}
