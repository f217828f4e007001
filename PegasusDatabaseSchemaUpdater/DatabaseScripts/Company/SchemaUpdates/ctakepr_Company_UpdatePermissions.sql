-- Permissions of table [ctakepr]: the roles get no grants beyond their membership.
SELECT ''
