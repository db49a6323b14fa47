using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Enemy : MonoBehaviour
{
    public GameObject hplefttxt; //設置敵人剩餘HP的文本位置參考 (GameObject)
    public GameObject secondslefttxt; //設置敵人剩餘時間的文本位置參考 (GameObject)
    public float enemyseconds; //敵人存在時間的值

    public bool timeadded; //指出敵人是否被閃光彈撞到的bool

    public int enemyhp; //敵人的HP
    public float enemyescapetime; //敵人的生命偏移時間
    public int enemydmg; //敵人的傷害值


    IEnumerator Start() //當物件建構時觸發的函式，回傳是IEnumerator
    {
        // The stats tier depends on how many enemies remain, with anything above 100 or below 20
        // falling to the last branch; integer Random.Range excludes its maximum, so hp here is 3
        // or 4 and damage 6 to 10.
        if(PlayGame.enemysleft <= 100 && PlayGame.enemysleft >= 60) 
        { 
            //如果剩餘敵人數在100-60之間就進行這邊的隨機
            enemyescapetime = Random.Range(1.3f, 1.8f);
            enemyhp = Random.Range(3, 5);
            enemydmg = Random.Range(6, 11);      
        } 
        else if(PlayGame.enemysleft <= 59  && PlayGame.enemysleft >= 20)
        {
            //如果剩餘敵人數在59-20之間就進行進行這邊的隨機
            enemyescapetime = Random.Range(1.25f, 2f);
            enemyhp = Random.Range(4, 7);
            enemydmg = Random.Range(4, 13);
        }
        else
        {
            //其餘情況就進行這邊的隨機
            enemyescapetime = Random.Range(1.5f, 2.5f);
            enemyhp = Random.Range(5, 9);
            enemydmg = Random.Range(6, 18);
        }


        // The wait length is fixed when this object is created, so later changes to
        // enemyescapetime in Update do not change when DestroyEnemy starts.
        yield return new WaitForSeconds(enemyescapetime); //等待生命偏移時間後
        StartCoroutine(DestroyEnemy()); //執行DestroyEnemy函式
    }

    void Update()
    {
        // Counts enemyescapetime down by the frame time and copies the result for display.
        enemyseconds = enemyescapetime -= Time.deltaTime; //更新敵人時間

        // PlayGame.enemyflashed is shared by every enemy, and timeadded limits each enemy to one
        // 2-second bonus.
        if (PlayGame.enemyflashed == true && timeadded == false)
        {
            //如果有敵人被閃光彈撞到就讓他的生命偏移時間+2(秒)
            enemyescapetime += 2;
            timeadded = true;
        }

        secondslefttxt.GetComponent<Text>().text = "" + enemyseconds.ToString("F1"); //更新敵人剩餘時間的文本
        hplefttxt.GetComponent<Text>().text = "" + enemyhp; //更新敵人剩餘HP的文本

        // For example, 0.9 left turns the text red.
        if (enemyseconds <= 1) //如果敵人時間少於1秒則讓剩餘時間文本顏色為紅色
        {
            secondslefttxt.GetComponent<Text>().color = new Color32(255, 0, 0, 255);
        }
    }
    
    public void enemygetsattacked() //被攻擊的函式
    {
        // For example, hp 4 hit by playerdmg 3 leaves 1, so the enemy survives.
        enemyhp -= PlayGame.playerdmg; //敵人的HP會扣掉玩家的傷害值(來自玩家腳本)

        if (enemyhp <= 0) //如果敵人死掉
        {
            PlayGame.enemyskilled++; //已消滅敵人及剩餘敵人數量的計分板進行更新
            PlayGame.enemysleft--;

            if(PlayGame.enemyflashed == true) { PlayGame.currentflashedenemys--; } //如果被閃光彈撞到就將撞到的目標數量更新
            Destroy(gameObject); //破壞物件
        }
    }

    IEnumerator DestroyEnemy() //破壞物件函式
    {  
        // A flashed enemy takes priority over a smoked one and deals no damage to the player.
        if(PlayGame.enemyflashed == true) //如果敵人被閃光彈撞到
        {
            yield return new WaitForSeconds(2); //等兩秒
            PlayGame.currentflashedenemys--; //被撞到的敵人少掉一個
            PlayGame.enemysleft--; //剩餘敵人數量少掉一個
            Destroy(gameObject); //破壞物件
        } 
        else if(PlayGame.enemysmoked == true) //如果有敵人被煙霧彈噴到
        {
            // enemydmg / 2 is integer division done before rounding, so 7 gives 3.
            PlayGame.playerhp -= Mathf.RoundToInt(enemydmg / 2); //扣掉玩家的HP比例是敵人的一半
            Debug.Log("Damage taken : " + Mathf.RoundToInt(enemydmg / 2) + "instead of " + enemydmg);
            PlayGame.enemysleft--; //剩餘敵人數量少掉一個
            Destroy(gameObject); //破壞物件
        } 
        else //如果未被煙霧彈噴到
        {
            // An enemy that is neither flashed nor smoked deals its full damage when its time runs
            // out.
            PlayGame.playerhp -= enemydmg; //扣掉玩家的ＨＰ(暴擊傷害)
            PlayGame.enemysleft--; //剩餘敵人數量少掉一個
            Destroy(gameObject); //破壞物件
        }
    }


}
