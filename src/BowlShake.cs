/*
 * Counts this object leaving eight trigger volumes named Col01 to Col08, and after every eight
 * counted exits it calls mana.BowlShake with a step number that keeps growing. Each branch of
 * OnTriggerExit sets its own flag and clears the other seven. As a result, leaving the same volume
 * twice in a row counts once, while leaving any other volume counts again. colcnt and sizecnt stay
 * on this component between calls. colcnt wraps to 0 at 8, and sizecnt only grows.
 */
using UnityEngine;

public class BowlShake : MonoBehaviour {

    /// <summary>
    /// Must be set in the inspector. Every BowlShake call goes through it, so a missing reference
    /// throws when the eighth exit is counted.
    /// </summary>
    public Manager03 mana;

    /// <summary>
    /// Counted exits since the last BowlShake call. It stays in 0–7 between calls because it is
    /// zeroed when it reaches 8.
    /// </summary>
    int colcnt;
    /// <summary>
    /// Number of completed groups of eight exits. It is raised before the call, so the first call
    /// receives 1, and this code gives it no upper bound.
    /// </summary>
    int sizecnt;
    /// <summary>
    /// After the first counted exit, exactly one of these eight flags is true: the one for the
    /// volume counted most recently.
    /// </summary>
    bool iscol01;
    bool iscol02;
    bool iscol03;
    bool iscol04;
    bool iscol05;
    bool iscol06;
    bool iscol07;
    bool iscol08;

    /// <summary>
    /// Unity calls this when this object's collider leaves a trigger. A collider with any other
    /// name matches no branch and changes nothing. Example: exits Col01, Col01, Col02 leave colcnt
    /// at 2, because the repeated Col01 is skipped. Alternating Col01 and Col02 eight times reaches
    /// 8 and fires BowlShake(1).
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if ((col.name == "Col01") && !iscol01)
        {
            iscol01 = true;

            iscol02 = false;
            iscol03 = false;
            iscol04 = false;
            iscol05 = false;
            iscol06 = false;
            iscol07 = false;
            iscol08 = false;

            colcnt++;

            // The count is reset before the call so the next group of eight starts from zero.
            // Sixteen counted exits produce calls with 1 and then 2.
            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col02") && !iscol02)
        {
            // Same pattern as the Col01 branch: mark this volume and clear the rest, so any other
            // volume can be counted next.
            iscol02 = true;

            iscol01 = false;
            iscol03 = false;
            iscol04 = false;
            iscol05 = false;
            iscol06 = false;
            iscol07 = false;
            iscol08 = false;

            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col03") && !iscol03)
        {
            iscol03 = true;

            iscol01 = false;
            iscol02 = false;
            iscol04 = false;
            iscol05 = false;
            iscol06 = false;
            iscol07 = false;
            iscol08 = false;


            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col04") && !iscol04)
        {
            iscol04 = true;

            iscol01 = false;
            iscol02 = false;
            iscol03 = false;
            iscol05 = false;
            iscol06 = false;
            iscol07 = false;
            iscol08 = false;

            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col05") && !iscol05)
        {
            iscol05 = true;

            iscol01 = false;
            iscol02 = false;
            iscol03 = false;
            iscol04 = false;
            iscol06 = false;
            iscol07 = false;
            iscol08 = false;

            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }


        else if ((col.name == "Col06") && !iscol06)
        {
            iscol06 = true;

            iscol01 = false;
            iscol02 = false;
            iscol03 = false;
            iscol04 = false;
            iscol05 = false;
            iscol07 = false;
            iscol08 = false;

            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col07") && !iscol07)
        {
            iscol07 = true;

            iscol01 = false;
            iscol02 = false;
            iscol03 = false;
            iscol04 = false;
            iscol05 = false;
            iscol06 = false;
            iscol08 = false;
            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }

        else if ((col.name == "Col08") && !iscol08)
        {
            iscol08 = true;

            iscol01 = false;
            iscol02 = false;
            iscol03 = false;
            iscol04 = false;
            iscol05 = false;
            iscol06 = false;
            iscol07 = false;

            colcnt++;

            if (colcnt == 8)
            {
                colcnt = 0;

                sizecnt++;
                mana.BowlShake(sizecnt);
            }
        }
    }
}
