/*
 * Steers an AI plane when its trigger touches something. A wall reverses its MorenSpeed. Another
 * plane may scale MorenSpeed by a random factor between -1 and 1 and start a 1 to 4 second boost.
 */
using UnityEngine;

public class AIColliderEvent : MonoBehaviour {


    private void OnTriggerEnter2D(Collider2D other)
    {

        // The case is chosen by substring match on the other collider's object name, and a wall
        // match is tested first.
        if (other.name.Contains(Constants.Map_Wall_Name))
        {
            PlayerHitWall(other);
        }else if(other.name.Contains(Constants.Plane_Object_Name))
        {
            PlaneHitPlane(other);
        }
    }


    void PlayerHitWall(Collider2D other)
    {

        AIController aillContr = gameObject.GetComponent<AIController>();
        aillContr.MorenSpeed *= -1;

    }

    void PlaneHitPlane(Collider2D other)
    {

        AIController aillContr = gameObject.GetComponent<AIController>();
        if (aillContr.IsTrueAI())
        {
            float time = Random.Range(1f, 4f);
            float num = Random.Range(-1.0f, 1.0f);
            aillContr.MorenSpeed *= num;
            aillContr.SetAISpeedUp(time);
        }
        else
        {
            float time = Random.Range(1f, 4f);
            // IsTrueAI is rolled again here, so for subclasses whose roll is random this second
            // roll can still start the boost.
            if (aillContr.IsTrueAI())
            {
                aillContr.SetAISpeedUp(time);
            }

        }

    }
}
