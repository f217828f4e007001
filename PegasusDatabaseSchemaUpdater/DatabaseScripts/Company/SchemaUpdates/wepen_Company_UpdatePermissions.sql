-- Permissions of table [wepen]: the roles get no grants beyond their membership.
SELECT ''
