// a cutscene director or anything that steps a cutscene on: root.continue_script and the animation events reach it
public interface Idirectable
{
    /// <summary>
    /// Resumes the script; cutscene_director does this by arming a short timer for its next step.
    /// </summary>
    void continue_script();
}
