-- Permissions of table [zrcsl]: the roles get no grants beyond their membership.
SELECT ''
