using UnityEngine;
using UnityEngine.SceneManagement;

public class HelicopterMovement : MonoBehaviour
{
    /** Speed in which the helicopter moves.*/
    private const float speed = 5f;

    /** The max number of soilders the player can save before returning to the base */
    private float maxCapacity = 3f;

    /** The current number of soldiers the player is transporting */
    private float currentCapacity;

    /** The number of soilders the player has rescued and saved */
    public static float soldiersRescued;

    /** The original number of soliders the level starts with*/
    public static GameObject[] soldiers;

    /** The audio file that plays when the player saves a soilder*/
    private AudioSource audioData;

    private void Start()
    {
        // The array is static and refilled on every scene load, so it always holds the soldiers
        // present at level start; destroyed soldiers leave null entries but keep the length.
        soldiers = GameObject.FindGameObjectsWithTag("Soldier");
    }



    private void Update()
    {


        HandleMovement();


        /** Lets the player know they one when all the soldiers have been saved*/
        if (soldiers.Length == soldiersRescued)
        {
            
            Debug.Log("You win!");
           
        }

        /** Allows the player to restart the level at anytime.*/
        if (Input.GetKey(KeyCode.R))
        {
            // Static fields survive LoadScene, so the count must be cleared by hand or it carries
            // into the reloaded level.
            soldiersRescued = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /** Contains the controls for the player so they can move the 
    * helicopter in 8 different directions*/
    private void HandleMovement()
    {
        float moveX = 0f;
        float moveY = 0f;

        if (Input.GetKey(KeyCode.W))
        {
            moveY = +1f;
        }
        // When both W and S are held, S is checked later and wins; the same holds for A over D.
        if (Input.GetKey(KeyCode.S))
        {
            moveY = -1f;
        }
        if (Input.GetKey(KeyCode.D))
        {
            moveX = +1f;
            GetComponent<SpriteRenderer>().flipX = true;
        }
        if (Input.GetKey(KeyCode.A))
        {
            moveX = -1f;
            GetComponent<SpriteRenderer>().flipX = false;
        }


        // Normalizing keeps diagonal speed equal to straight speed; pressing W and D gives (1,1),
        // scaled to about (0.71,0.71).
        Vector3 moveDir = new Vector3(moveX, moveY).normalized;
        transform.position += moveDir * speed * Time.deltaTime;
    }

    /** Defines what happens when the player intereacts with certain objects in the scene*/
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(collision.gameObject.tag);
        /**When the player interacts with a person they are deleted and are saved
        * The player cannot hold more the  maxCapacity*/
        if (collision.gameObject.tag == "Soldier"  && currentCapacity < maxCapacity)
        {
            Destroy(collision.gameObject);
            currentCapacity = currentCapacity + 1;

            audioData = GetComponent<AudioSource>();
            audioData.Play(0);
        } 

        /** When the player interacts with a tree the level restarts*/
        if (collision.gameObject.tag == "Tree")
        {

            // Cleared before reloading because the static count would otherwise survive the
            // restart.
            soldiersRescued = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        }

        /** When the player interacts with the base the cuurent number of soilders being held is 
        * added to the number of rescued soilders and the player can recive more soilders.*/
        if (collision.gameObject.tag == "Tent")
        {
            // Soldiers being carried only count once the tent is reached; a tree hit first loses
            // them.
            soldiersRescued = soldiersRescued + currentCapacity;
            currentCapacity = 0;
            Debug.Log("Rescued solders: " + soldiersRescued);
        }


    }




    public float GetRescuedNum()
    {
        return soldiersRescued;
    }

    public float GetAllSoldiers()
    {
        return soldiers.Length;
    }
    public bool getWinBool()
    {
        // With no tagged soldiers in the scene, zero equals zero and this reports a win.
        if (soldiersRescued == soldiers.Length)
        {
            return true;
        }
        return false;
    }
}
