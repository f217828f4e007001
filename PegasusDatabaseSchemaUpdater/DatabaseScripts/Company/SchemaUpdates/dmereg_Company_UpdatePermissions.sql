-- Permissions of table [dmereg]: the roles get no grants beyond their membership.
SELECT ''
