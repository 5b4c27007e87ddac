/*
 * Keeps this object under the sibling found by the saved ball id, looked up again on each enable.
 * Each frame it follows that object's local x at fixed y -0.6 and z 2, and narrows with the
 * distance measured before the move.
 */
using UnityEngine;

public class YingZiMove : GameControer
{
    // Start is called before the first frame update
    GameObject ball_game;
    void Start()
    {
        ball_game = getChildGame(transform.parent, getBallDataName(PlayerPrefs.GetInt(BallDataIdKey)));
    }

    private void OnEnable()
    {
        ball_game = getChildGame(transform.parent, getBallDataName(PlayerPrefs.GetInt(BallDataIdKey)));
    }

    // Update is called once per frame
    void Update()
    {
        if (ball_game !=null)
        {
            float distancevalue = Vector3.Distance(transform.position, ball_game.transform.position);
            transform.localPosition = new Vector3(ball_game.transform.localPosition.x,-0.6f,2f);
            if (distancevalue>=10f)
            {
                transform.localScale = new Vector3(0.5f,transform.localScale.y,transform.localScale.z);
            }
            else
            {
                // Width falls linearly with distance: 4 units gives 0.8. At 10 the formula reaches
                // 0.5, the value used from there on.
                transform.localScale = new Vector3(1 - distancevalue / 20f, transform.localScale.y, transform.localScale.z);

            }

        }
    }
}
