
namespace Galtarix.Eclipse.Toolkit.Pages;

/// <summary>
/// A Sheet is the logical presentation of a document that represents what comes
/// out of the scanning device. It can contain 1 or 2 Pages (we may have to
/// change this at some point to accommodate sheets with more pages such as those
/// that come out of machines that we don't presently support...). Aside one when
/// using a manual scanner (the E21), an odd-sheeted Eclipse application. Not
/// all applications will implement both, but we're providing both for
/// flexibility.
/// </summary>

public class Sheet : ISerialize
{
  #region Static Fields

  /// <summary>
  /// The next serial number. This value is incremented every time
  /// a new sheet is created. Sheets can never be deleted (except
  /// if a new session starts), so it is well defined and
  /// extremely convenient for Abstracts.
  /// </summary>

  private static ulong m_NextSerialNumber = 0;

  /// <summary>
  /// A semaphore that is used to obtain the next sheet's serial
  /// number in a thread-safe way.
  /// </summary>

  private static object m_Lock = new object();

  #endregion

  #region Member Fields

  /// <summary>
  /// The sheet's serial number.
  /// </summary>

  private ulong m_SerialNumber;

  /// <summary>
  /// The front side page on this sheet. It can be a null value if
  /// only one side was scanned.
  /// </summary>

  private Page m_Front;

  /// <summary>
  /// The back side page on this sheet. It can be a null value if
  /// only one side was scanned.
  /// </summary>

  private Page m_Back;

  /// <summary>
  /// This sheet's number.
  /// </summary>

  private int m_Number;

  /// <summary>
  /// If true, we encountered an error (ex: eight line image, out of disk
  /// space) that prevents processing the rest of its pages).
  /// </summary>

  private bool m_ProcessingCancelled;
  public DSO _original_DSO; 
  public DSO _DSO;
  /// <summary>
  /// The CPU time taken by the kernel for processing all the pages on this
  /// sheet (in seconds). This measures the time when the kernel is active
  /// in processing this sheet's front and back images.
  /// </summary>

  private double m_CPUTime;

  /// <summary>
  /// The elapsed time taken (in seconds) by to process this sheet but
  /// not including any delays spent while sitting in queues waiting
  /// for processing to occur.
  /// </summary>

  private double m_ElapsedTime;

  #endregion

  #region Constructors

  /// <summary>
  /// Creates a new instance.
  /// </summary>

  public Sheet()
  {
    // The lock makes the read-and-increment atomic, so two sheets built on different threads never
    // share a serial number; the first sheet gets 0.
    lock (m_Lock)
    {
      m_SerialNumber = m_NextSerialNumber++;
    }
  }

  /// <summary>
  /// Creates a new instance.
  /// </summary>
  /// <param name="front">The front page image information.</param>

  public Sheet(Page front)
    : this()
  {
    // Goes through the property so the page is linked back to this sheet and marked as the front
    // side.
    Front = front;
  }

  /// <summary>
  /// Creates a new instance.
  /// </summary>
  /// <param name="front">The front page image information or null if none.</param>
  /// <param name="back">The back page image information or null if none.</param>

  public Sheet(Page front, Page back)
    : this()
  {
    Front = front;
    Back = back;
  }

  /// <summary>
  /// Creates a new instance.
  /// </summary>
  /// <param name="front">The front page image or null if none.</param>
  /// <param name="back">The back page image or null if none.</param>

  public Sheet(ImageData front, ImageData back) : this()
  {
    if(front != null)
    {
      // Only a non-null image becomes a page, so a one-sided scan leaves the other side null
      // rather than holding an empty page.
      this.Front = new Page(new Image(front), Page.ImageType.Master);
    }
    if(back != null)
    {
      this.Back = new Page(new Image(back), Page.ImageType.Master);
    }
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// A representation of <see cref="m_Front"/>.
  /// </summary>

  public Page Front
  {
    get { return m_Front; }
    set 
    { 
      // Detach the old page first so it no longer points at a sheet that has dropped it.
      if (m_Front != null)
      {
        m_Front.OfSheet = null;
      }
      m_Front = value;
      if (m_Front != null)
      {
        m_Front.OfSheet = this;
        // The page copies the sheet number at assignment time; the Number setter keeps it in step
        // afterwards.
        m_Front.SheetNumber = Number;
        // Assigning a page here always marks it as Front, whatever type it had before.
        m_Front.TypeOf = Page.Type.Front;
      }
    }
  }

  /// <summary>
  /// A representation of <see cref="m_Back"/>.
  /// </summary>

  public Page Back
  {
    get { return m_Back; }
    set 
    { 
      // Same unlinking rule as Front: the replaced page is detached before the new one is
      // attached.
      if (m_Back != null)
      {
        m_Back.OfSheet = null;
      }
      m_Back = value;
      if (m_Back != null)
      {
        m_Back.OfSheet = this;
        m_Back.SheetNumber = Number;
        // Assigning a page here always marks it as Back, so one page object moved between sides
        // takes the type of its new slot.
        m_Back.TypeOf = Page.Type.Back;
      }
    }
  }

  /// <summary>
  /// A representation <see cref="m_SerialNumber"/>. The serial number
  /// is readonly. It is marked visible at design-time for debugging
  /// purposes (so that DDP pipelines can be visually traced).
  /// </summary>

  public ulong SerialNumber
  {
    get { return m_SerialNumber; }
  }

  /// <summary>
  /// A representation of <see cref="m_Number"/>. By necessity, this is a
  /// dynamically set property because we know this information very late
  /// in the processing. This way the application writer doesn't need to
  /// know anything about persistent counters, etc.
  /// </summary>

  public int Number
  {
    get { return m_Number; }
    set
    {
      // Pages hold their own copy of the sheet number, so every change is pushed to both sides
      // here.
      m_Number = value;
      if (Front != null)
      {
        Front.SheetNumber = m_Number;
      }
      if (Back != null)
      {
        Back.SheetNumber = m_Number;
      }
    }
  }

  /// <summary>
  /// A representation of <see cref="m_ProcessingCancelled"/>.
  /// </summary>

  public bool ProcessingCancelled
  {
    get { return m_ProcessingCancelled;  }
    set
    {
      m_ProcessingCancelled = value;
    }
  }

  /// <summary>
  /// An array of the pages of this sheet. Null values are never included.
  /// </summary>

  public Page[] Pages
  {
    get
    {
      // The result always lists Front before Back and skips missing sides; with no pages it is an
      // empty array, never null.
      if (Front != null)
      {
        if (Back != null)
        {
          return new Page[] { Front, Back };
        }
        else
        {
          return new Page[] { Front };
        }
      }
      else if (Back != null)
      {
        return new Page[] { Back };
      }
      else
      {
        return new Page[0];
      }
    }
  }

  /// <summary>
  /// A representation of whether any page in this sheet is a pass through page.
  /// </summary>

  public bool IsPassThrough
  {
    get 
    { 
      // An empty sheet has no pages, so it reports false.
      foreach (Page page in Pages)
      {
        if (page.IsPassThrough)
        {
          return true;
        }
      }
      return false;
    }
  }

  /// <summary>
  /// <para>
  /// A representation of a page on this sheet. The page to look at is specified by
  /// a <see cref="Page.Type">Type</see> which is either <see cref=
  /// "Page.Type.Front">Front</see> or <see cref="Page.Type.Back">Back</see>.
  /// </para>
  /// <para>
  /// Returns null if the specified page is not present. Throws an
  /// exception if the page is set to another kind's existing instance.
  /// </para>
  /// </summary>

  public Page this[Page.Type page]
  {
    get
    {
      switch (page)
      {
        case Page.Type.Front:
          return Front;
        case Page.Type.Back:
          return Back;
        default:
          // Only Front and Back are addressable; any other enum value throws rather than returning
          // null.
          throw new UnexpectedValueException(this, page);
      }
    }
    set
    {
      switch (page)
      {
        case Page.Type.Front:
          // Routed through the property setters so linking and side type stay consistent.
          Front = value;
          break;
        case Page.Type.Back:
          Back = value;
          break;
        default:
          throw new UnexpectedValueException(this, page);
      }
    }
  }

  /// <summary>
  /// A representation of <see cref="m_CPUTime"/>.
  /// </summary>

  public double CPUTime
  {
    get { return m_CPUTime; }
    set { m_CPUTime = value; }
  }

  /// <summary>
  /// A representation of <see cref="m_ElapsedTime"/>.
  /// </summary>

  public double ElapsedTime
  {
    get { return m_ElapsedTime; }
    set { m_ElapsedTime = value; }
  }

  #endregion

  #region Public Methods

  /// <summary>
  /// <para>
  /// Releases image data for this sheet. Only <code>null</code> test methods are
  /// still available to the application writer. This is useful when the
  /// application will no longer need access to the pages, and wants to
  /// save memory.
  /// </para>
  /// </summary>

  public void ReleaseData()
  {
    // Pages reports only the sides present, so a missing side is simply skipped.
    foreach (Page page in this.Pages)
    {
      page.ReleaseData();
    }
  }

  /// <summary>
  /// <para>
  /// Deletes image data for this sheet. In addition to releasing resources,
  /// this tries to delete the image format files that were created. Errors
  /// are silently ignored.
  /// </para>
  /// </summary>

  public void DeleteData()
  {
    foreach (Page page in this.Pages)
    {
      page.DeleteData();
    }
  }
  #endregion

  #region ISerialize Implementation

  public int ClassVersion
  {
    // Bump this if the set of fields written by Serialize changes, so older data can still be read
    // by version.
    get { return 1; }
  }

  /// <summary>
  /// The serial number and timings are not written; a restored sheet keeps the serial number its
  /// constructor gave it.
  /// </summary>
  public void Serialize(Serializer serializer)
  {
    serializer.Write("Number", m_Number);
    serializer.Write("Front", m_Front);
    serializer.Write("Back", m_Back);
  }

  public void Deserialize(Deserializer deserializer, int classVersion)
  {
    m_Number = deserializer.Read<int>("Number");
    // Fields are set directly rather than through the properties, so the page's stored side type
    // is kept as read and only its sheet link and number are restored.
    m_Front = deserializer.Read<Page>("Front");
    if (m_Front != null)
    {
      m_Front.OfSheet = this;
      m_Front.SheetNumber = m_Number;
    }
    m_Back = deserializer.Read<Page>("Back");
    if (m_Back != null)
    {
      m_Back.OfSheet = this;
      m_Back.SheetNumber = m_Number;
    }
  }

  #endregion

}
