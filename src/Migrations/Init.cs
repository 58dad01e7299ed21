/*
 * Defines an Entity Framework migration whose Up creates two unrelated tables and whose Down drops
 * them again, undoing Up. The other part of this partial class gives the migration its id and
 * target model.
 */
using System;
using System.Data.Entity.Migrations;
    
namespace Obravel.Probability.DAL.Migrations
{
    public partial class Init : DbMigration
    {
        /// <summary>
        /// Neither table declares a foreign key, so the two CreateTable calls can run in either
        /// order.
        /// </summary>
        public override void Up()
        {
            // Id is an identity, so the database generates the keys.
            CreateTable(
                "dbo.BaseItemProbabilities",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        DropedBaseItemId = c.Int(nullable: false),
                        Slot = c.Short(nullable: false),
                        BaseItemId = c.Int(nullable: false),
                        Value = c.String(unicode: false),
                        Probability = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Value is non-Unicode, like BaseItemProbabilities.Value above.
            CreateTable(
                "dbo.CustomParameters",
                c => new
                    {
                        Id = c.Byte(nullable: false),
                        Value = c.String(unicode: false),
                        ChangedAt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Drops the tables in the reverse of Up's creation order. Without foreign keys this
            // order is not required.
            DropTable("dbo.CustomParameters");
            DropTable("dbo.BaseItemProbabilities");
        }
    }
}
