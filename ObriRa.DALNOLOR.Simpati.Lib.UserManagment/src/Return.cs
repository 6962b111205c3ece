/*
 * Carries an operation's outcome as a success flag and an optional message; the generic subclass
 * adds a typed payload. Private setters leave the values fixed after construction.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{
  public class Return
  {
    public bool Successful { get; private set; }
    public string Message { get; private set; }

    /// <summary>
    /// Message stays null with this constructor.
    /// </summary>
    public Return(bool bSuccessful)
    {
      Successful = bSuccessful;
    }


    public Return(bool bSuccessful, string sMessage)
    {
      Successful = bSuccessful;
      Message = sMessage;
    }

  }



  public class Return<TValue> : Return
  {
    public TValue Data { get; private set; }

    public Return(bool bSuccessful, TValue vtData) : base(bSuccessful)
    {
      Data = vtData;
    }


    /// <summary>
    /// Data stays default(TValue), for example null or zero.
    /// </summary>
    public Return(bool bSuccessful, string sMessage) : base(bSuccessful, sMessage)
    {
    }


    public Return(bool bSuccessful, string sMessage, TValue vtData) : base(bSuccessful, sMessage)
    {
      Data = vtData;
    }

  }
}
