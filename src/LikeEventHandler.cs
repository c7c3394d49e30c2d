/*
 * Keeps one instance alive across scene loads; later copies remove only this component, leaving
 * their GameObject.
 */
using UnityEngine;

public class LikeEventHandler : MonoBehaviour {
  private static LikeEventHandler instance = null;
  
  void Awake() {
    if(instance == null) {
      instance = this;
      DontDestroyOnLoad(gameObject);
    } else {
      Destroy(this);
    }
  }   
}
