-- Permissions of table [addefld]: the roles get no grants beyond their membership.
SELECT ''
