// The LINQ to SQL model of the stationery templates that TemplateService reads (TemplateLibraryDataContext
// and its MediaTemplate rows, the table the LLBLGen MediaTemplateEntity maps to).
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

public partial class TemplateLibraryDataContext : DataContext
{
    private static MappingSource mappingSource = new AttributeMappingSource();

    public TemplateLibraryDataContext(string connection) :
            base(connection, mappingSource)
    {
    }

    public Table<MediaTemplate> MediaTemplates
    {
        get { return this.GetTable<MediaTemplate>(); }
    }
}

[Table(Name = "MediaTemplate")]
public partial class MediaTemplate
{
    [Column(IsPrimaryKey = true, IsDbGenerated = true)]
    public int MediaTemplateId { get; set; }

    [Column]
    public Guid? PortalId { get; set; }

    [Column]
    public Guid? TemplateId { get; set; }

    [Column]
    public int? TemplateLibraryId { get; set; }

    [Column]
    public Guid? ProductId { get; set; }

    [Column]
    public byte[] Thumbnail { get; set; }

    [Column]
    public string Title { get; set; }

    [Column]
    public string Description { get; set; }

    [Column]
    public string Xml { get; set; }

    [Column]
    public Guid? UploadedBy { get; set; }
}
