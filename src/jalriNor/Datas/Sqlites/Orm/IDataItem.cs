namespace jalriNor.Datas.Sqlites.Orm
{
    /// <summary>
    /// Data item.
    /// </summary>
    public interface IDataItem<IdType>
    {
        /// <summary>
        /// Gets or sets the parameter identifier.
        /// </summary>
        /// <value>The parameter identifier.</value>
        IdType DataId { get; set; }
    }
}
