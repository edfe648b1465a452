/*
 * Rocks the object by stepping its Euler angles in coroutines: every 4 seconds Update picks at
 * random a side roll around X, a pitch around Z or a pause.
 */
using UnityEngine;
using System.Collections;

public class ShipSwing : MonoBehaviour {
    float y;
    float timer;
    void Start()
    {
    }
    void Update()
    {
        // timer starts at 0, so the first motion begins once Time.time passes 4 and then one is
        // chosen every 4 seconds.
        if (Time.time - timer > 4)
        {
            RandomUnmber();
            timer = Time.time;
        }
    }
    void RandomUnmber()
    {
        // The integer overload of Random.Range excludes the upper bound, so the result is 0, 1 or
        // 2.
        switch (Random.Range(0, 3))
        {
            case 0:
                StartCoroutine(LeftAndRight());
                break;
            case 1:
                StartCoroutine(ForwardAndBack());
                break;
            case 2:
                StartCoroutine(Rest());
                break;
        }

    }

    /// <summary>
    /// Angles go 0 to -5, to 5, to 0, to 3 and back to 0 one degree per 0.1 seconds, which is 26
    /// steps or about 2.6 seconds, so it ends before the next pick. The postfix decrement writes
    /// the current value before stepping, so the first write is 0.
    /// </summary>
    IEnumerator LeftAndRight()
    {
        float x = 0;
        while (x > -5)
        {
            transform.eulerAngles = new Vector3(x--, (transform.eulerAngles).y, (transform.eulerAngles).z);
            yield return new WaitForSeconds(0.1f);
        }
        while (x < 5)
        {
            transform.eulerAngles = new Vector3(x++, (transform.eulerAngles).y, (transform.eulerAngles).z);
            yield return new WaitForSeconds(0.1f);
        }
        while (x > 0)
        {
            transform.eulerAngles = new Vector3(x--, (transform.eulerAngles).y, (transform.eulerAngles).z);
            yield return new WaitForSeconds(0.1f);
        }
        while (x < 3)
        {
            transform.eulerAngles = new Vector3(x++, (transform.eulerAngles).y, (transform.eulerAngles).z);
            yield return new WaitForSeconds(0.1f);
        }
        while (x > 0)
        {
            transform.eulerAngles = new Vector3(x--, (transform.eulerAngles).y, (transform.eulerAngles).z);
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Pitches 0 to -3, to 3 and back to 0 around Z, 12 steps of 0.1 seconds or about 1.2 seconds.
    /// </summary>
    IEnumerator ForwardAndBack()
    {
        float x = 0;
        while (x > -3)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, x--);
            yield return new WaitForSeconds(0.1f);
        }
        while (x < 3)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, x++);
            yield return new WaitForSeconds(0.1f);
        }
        while (x > 0)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, x--);
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// The pause changes nothing; it only waits 3 seconds.
    /// </summary>
    IEnumerator Rest()
    {

        yield return new WaitForSeconds(3f);


    }

}
