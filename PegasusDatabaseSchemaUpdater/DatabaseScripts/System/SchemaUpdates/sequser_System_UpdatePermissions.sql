-- Permissions of table [sequser]: the roles get no grants beyond their membership.
SELECT ''
