using System;
using System.Data.Entity.Migrations;
    
namespace Obravel.Probability.DAL.Migrations
{
    public partial class Init : DbMigration
    {
        public override void Up()
        {
            // Id has no identity option, so the database does not generate keys; every insert must
            // supply its own Id.
            CreateTable(
                "dbo.BaseItemProbabilities",
                c => new
                    {
                        Id = c.Long(nullable: false),
                        Version = c.Int(nullable: false),
                        Depth = c.Short(nullable: false),
                        ItemId = c.Int(nullable: false),
                        Description = c.String(unicode: false),
                        Probability = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Value is non-Unicode, like Description above.
            CreateTable(
                "dbo.CustomParameters",
                c => new
                    {
                        Id = c.Short(nullable: false),
                        Value = c.String(unicode: false),
                        LastUpdateDT = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // No foreign keys link these tables, so drop order carries no dependency.
            DropTable("dbo.CustomParameters");
            DropTable("dbo.BaseItemProbabilities");
        }
    }
}
