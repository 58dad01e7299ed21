namespace Obravel.Probability.DAL.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddBaseItemSlot : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddBaseItemSlot));
        
        string IMigrationMetadata.Id
        {
            get { return "201612011639040_AddBaseItemSlot"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.BaseItemSlots",
                c => new
                    {
                        DropedBaseItemId = c.Int(nullable: false),
                        Slot = c.Short(nullable: false),
                        Count = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DropedBaseItemId, t.Slot });
            
            CreateIndex("dbo.BaseItemProbabilities", new[] { "DropedBaseItemId", "Slot" });
            AddForeignKey("dbo.BaseItemProbabilities", new[] { "DropedBaseItemId", "Slot" }, "dbo.BaseItemSlots", new[] { "DropedBaseItemId", "Slot" }, cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BaseItemProbabilities", new[] { "DropedBaseItemId", "Slot" }, "dbo.BaseItemSlots");
            DropIndex("dbo.BaseItemProbabilities", new[] { "DropedBaseItemId", "Slot" });
            DropTable("dbo.BaseItemSlots");
        }
    }
}
