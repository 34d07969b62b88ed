/// <summary>
/// The columns of one stage row in DataCode.DATA_TABLE, in the order of the getData_ getters;
/// DATA_TABLE_ROW (24) is their count.
/// </summary>
public enum DataCodeRow
{
    STAGE_ID,
    STAGE_NAME,
    GROUP,
    QUEST_IMG_ID,
    QUEST_MES,
    ANS_MES,
    HINT_MES,
    HINT_MES_2,
    ANS_IMG_ID,
    WORD,
    W0,
    W1,
    W2,
    W3,
    W4,
    W5,
    W6,
    W7,
    W8,
    W9,
    W10,
    W11,
    W12,
    W13
}
