/*
 * Stores a message template: its Title and FullMessage text, an optional SubSystemId, SettingId
 * and message type id, a ShowInAdminPanel flag and an IsDeleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class MessageTemplates
{

    public  int TemplateId { get; set; }

    public  string Title { get; set; }

    public  string FullMessage { get; set; }

    public  Nullable<int> SubSystemId { get; set; }

    public  Nullable<int> SettingId { get; set; }

    public  Nullable<bool> ShowInAdminPanel { get; set; }

    public  Nullable<int> SystemMessageTypeId { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
