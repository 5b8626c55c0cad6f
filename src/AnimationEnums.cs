/// <summary>
/// Animator bool parameter names; startEat, Eat and endEat must stay consecutive.
/// </summary>
public enum AnimationEnums
    {
    startEat,
    Eat,
    endEat,
        run,
    walk,
   isDead,
    attack,
        idle


    
    }
