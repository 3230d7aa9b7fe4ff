/*
 * Keeps per-scene pools of reusable objects and exposes them through a static instance. Start
 * reads the active scene name and fills only that scene's pools with inactive copies: coins,
 * foxfire and damage text for stage, farm coins and farm gold text for farm. Each getter scans its
 * list for an object that is inactive in the hierarchy and returns the first one. If none is free
 * and willGrow is set, it adds a fresh copy instead; otherwise it returns null. Returned objects
 * are not activated here; the caller does that.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it is usable by other scripts' Start. The pools themselves do not exist
    /// until this object's Start has run.
    /// </summary>
    public static ObjectPooler current;

    [Header("Coin")]
    public GameObject coin;
    List<GameObject> coinPooledObjects;
    public int coinPooledAmount = 20;

    [Header("FarmCoin")]
    public GameObject farmCoin;
    List<GameObject> farmCoinPooledObjects;
    public int farmCoinPooledAmount = 20;


    [Header("Foxfire")]
    public GameObject foxfire;
    List<GameObject> foxfirePooledObjects;
    public int foxfirePooledAmount = 5;


    [Header("DamageText")]
    public GameObject damageText;
    List<GameObject> textPooledObjects;
    public int textPooledAmount = 10;

    [Header("FarmGoldText")]
    public GameObject farmGoldText;
    List<GameObject> farmGoldTextPooledObjects;
    public int farmGoldTextPooledAmount = 10;

    public Transform textCanvas;

    /// <summary>
    /// When false, a full pool makes the getters return null, so callers must handle a missing
    /// object.
    /// </summary>
    public bool willGrow = true;

    void Awake() {
        current = this;
    }

    void Start() {

        // A pool's list is created only in its own scene. Calling, say, GetPooledCoin in farm
        // meets a null list and throws, so each getter assumes the matching scene.
        if(SceneManager.GetActiveScene().name == "stage") {
            coinPooledObjects = new List<GameObject>();

            for(int i = 0; i < coinPooledAmount; i++) {
                GameObject obj = (GameObject)Instantiate(coin);
                obj.SetActive(false);
                coinPooledObjects.Add(obj);
            }

            foxfirePooledObjects = new List<GameObject>();

            for(int i = 0; i < foxfirePooledAmount; i++) {
                GameObject obj = (GameObject)Instantiate(foxfire);
                obj.SetActive(false);
                foxfirePooledObjects.Add(obj);
            }

            textPooledObjects = new List<GameObject>();

            for(int i = 0; i < textPooledAmount; i++) {
                GameObject obj = (GameObject)Instantiate(damageText);
                // Text objects are parented to textCanvas so they render with that UI canvas.
                // SetParent here keeps their world position.
                obj.transform.SetParent(textCanvas);
                obj.SetActive(false);
                textPooledObjects.Add(obj);
            }
        }

        if(SceneManager.GetActiveScene().name == "farm") {
            farmCoinPooledObjects = new List<GameObject>();

            for(int i = 0; i < farmCoinPooledAmount; i++) {
                GameObject obj = (GameObject)Instantiate(farmCoin);
                obj.SetActive(false);
                farmCoinPooledObjects.Add(obj);
            }

            farmGoldTextPooledObjects = new List<GameObject>();
            for(int i = 0; i < farmGoldTextPooledAmount; i++) {
                GameObject obj = (GameObject)Instantiate(farmGoldText);
                obj.transform.SetParent(textCanvas);
                obj.SetActive(false);
                farmGoldTextPooledObjects.Add(obj);
            }
        }        

    }

    public GameObject GetPooledCoin() {
        // This is a linear first-fit scan. Example: with 20 coins and the first three active,
        // index 3 is returned.
        for(int i = 0; i < coinPooledObjects.Count; i++) {
            if(!coinPooledObjects[i].activeInHierarchy) {
                return coinPooledObjects[i];
            }
        }
        // A grown object is added permanently, so the pool never shrinks. Unlike the prefilled
        // copies, it is not set inactive here, so its active state is the prefab's.
        if(willGrow) {
            GameObject obj = Instantiate(coin);
            coinPooledObjects.Add(obj);
            return obj;
        }
        return null;
    }

    public GameObject GetPooledFarmCoin() {
        for(int i = 0; i < farmCoinPooledObjects.Count; i++) {
            if(!farmCoinPooledObjects[i].activeInHierarchy) {
                return farmCoinPooledObjects[i];
            }
        }
        if(willGrow) {
            GameObject obj = Instantiate(farmCoin);
            farmCoinPooledObjects.Add(obj);
            return obj;
        }
        return null;
    }

    public GameObject GetPooledFoxfire() {
        for(int i = 0; i < foxfirePooledObjects.Count; i++) {
            if(!foxfirePooledObjects[i].activeInHierarchy) {
                return foxfirePooledObjects[i];
            }
        }
        if(willGrow) {
            GameObject obj = Instantiate(foxfire);
            foxfirePooledObjects.Add(obj);
            return obj;
        }
        return null;
    }

    public GameObject GetPooledText() {
        for(int i = 0; i < textPooledObjects.Count; i++) {
            if(!textPooledObjects[i].activeInHierarchy) {
                return textPooledObjects[i];
            }
        }
        if(willGrow) {
            GameObject obj = Instantiate(damageText);
            // Grown text gets the same canvas parent as prefilled text so it displays the same
            // way.
            obj.transform.SetParent(textCanvas);
            textPooledObjects.Add(obj);
            return obj;
        }
        return null;
    }

    /// <summary>
    /// Used only in farm, where farmGoldTextPooledObjects is filled in Start.
    /// </summary>
    public GameObject GetPooledFarmGoldText() {
        for(int i = 0; i < farmGoldTextPooledObjects.Count; i++) {
            if(!farmGoldTextPooledObjects[i].activeInHierarchy) {
                return farmGoldTextPooledObjects[i];
            }
        }
        if(willGrow) {
            GameObject obj = Instantiate(farmGoldText);
            obj.transform.SetParent(textCanvas);
            farmGoldTextPooledObjects.Add(obj);
            return obj;
        }
        return null;
    }
}
