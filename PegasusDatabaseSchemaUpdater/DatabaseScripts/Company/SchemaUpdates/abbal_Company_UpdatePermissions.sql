-- Permissions of table [abbal]: the roles get no grants beyond their membership.
SELECT ''
