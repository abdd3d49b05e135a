namespace Eclr
{
  /// <summary>
  /// Marks a type whose contexts take part in a change (hot download) like DcgNonGeneric.
  /// </summary>
  public interface IDcgNonGeneric
  {
  }

  /// <summary>
  /// Non-generic version of the static change notifier delegate class.
  /// </summary>
  [Managed]
  public class DcgNonGeneric
  {
    /// <summary>
    /// Called at the beginning of a change when the context which is the target of the
    /// change has already completely been loaded in memory (also those which may be
    /// refered to by pointers or elements in the contemporary context).
    /// </summary>
    /// <param name="o">
    /// This is the context which has been loaded and all those others refered to by this
    /// context. It may appear as the o and filter parameters of the Change() or Epilog()
    /// handlers.
    /// </param>
    /// <returns>Returns true when the change is to be allowed. If it returns false
    /// the change is rejected (ignored).
    /// </returns>
    [Export]
    public virtual bool Prolog(System.Object o) { return true; }

    /// <summary>
    /// Called in the action context when the context which is the target of a hot download
    /// change is executed but before the final update of the reference takes place.
    /// This is the contemporary context which is still fully effective at this place.
    /// </summary>
    /// <param name="o">
    /// This is the context which has been loaded and all those others refered to by this
    /// context. It is also known as the filter parameter of the Prolog() or Epilog() 
    /// handlers.
    /// </param>
    [Export]
    public virtual void Change(System.Object o) { }

    /// <summary>
    /// Called at the end of a change when action has been truely completed. This is done
    /// in system time in the scope of stand-alone SWC task. A continuation of action in
    /// other system contexts is allowed here.
    /// </summary>
    /// <param name="o">
    /// This is the context which has been loaded and all those others refered to by this
    /// context. It may appear as the o and filter parameters of the Prolog() or Change()
    /// handlers.
    /// </param>
    [Export]
    public virtual void Epilog(System.Object o) { }
  }
}
