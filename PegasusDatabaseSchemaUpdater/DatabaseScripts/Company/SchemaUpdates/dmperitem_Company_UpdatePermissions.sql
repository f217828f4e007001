-- Permissions of table [dmperitem]: the roles get no grants beyond their membership.
SELECT ''
