namespace BELLATIA.UI
{
  /// <summary>
  /// Represents an interval of time with a description string.
  /// For instance, a five minute interval might have the
  /// description: "Update every 5 minutes". The object
  /// should display as the description string.
  /// </summary>
  public class UpdateInterval
  {
    #region Members
    
    private string label;
    private int interval;
    
    #endregion
    
    #region Constructor
    
    /// <summary>
    /// Neither value is checked. A null label makes ToString return null, and zero or negative
    /// intervals are stored as given.
    /// </summary>
    public UpdateInterval(string label, int interval)
    {
      Label = label;
      Interval = interval;
    }
    
    #endregion

    #region Overrides
    
    /// <summary>
    /// Returning Label makes a list or combo box that shows this object display its description.
    /// </summary>
    public override string ToString()
    {
      return Label;
    }
    
    #endregion
    
    #region Properties
    
    /// <summary>
    /// describes the interval. Should display as this string.
    /// </summary>
    public string Label
    {
      get {return label;}
      set {label = value;}
    }
    
    /// <summary>
    /// interval of time, in seconds
    /// </summary>
    public int Interval
    {
      get {return interval;}
      set {interval = value;}
    }
    
    #endregion
  }
}
