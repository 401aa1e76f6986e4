/*
 * Nested parameters for a payload: page, width and MIME type.
 */
using Newtonsoft.Json;

public class CoreprintPostParams
{
    public int page { get; set; }
    public int width { get; set; }
    public string mimetype { get; set; }

}
