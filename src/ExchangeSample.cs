using System;

/// <summary>
/// An exchange row: sid|kind (118 the sword convention shop)|item type|item sid|count|times (0 no
/// limit)|conditions split by ';', each its costs "type,sid,num" split by '#'.
/// </summary>
public class ExchangeSample : Sample
{
    public int kind;
    public int type;
    public int exchangeSid;
    public int num;
    public int Times;
    public PrizeSample[][] conditions;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        kind = StringKit.toInt(fields[1]);
        type = StringKit.toInt(fields[2]);
        exchangeSid = StringKit.toInt(fields[3]);
        num = StringKit.toInt(fields[4]);
        Times = StringKit.toInt(fields[5]);
        conditions = Array.ConvertAll(fields[6].Split(';'), condition => Array.ConvertAll(condition.Split('#'), cost => new PrizeSample(cost, ',')));
    }
}
