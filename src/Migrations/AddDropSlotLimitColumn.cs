namespace Obravel.Probability.DAL.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddDropSlotLimitColumn : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddDropSlotLimitColumn));
        
        string IMigrationMetadata.Id
        {
            get { return "201709140757521_AddDropSlotLimitColumn"; }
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
            AddColumn("dbo.BaseItemSlots", "DropSlotLimit", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.BaseItemSlots", "DropSlotLimit");
        }
    }
}
